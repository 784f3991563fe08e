/*
 * Events that IEventFacade.Publish accepts; UI events go through PublishOnUIThreadAsync instead.
 */
namespace LorbeRel.Core.Interfaces.Messaging;

public interface IEvent : IBaseEvent
{
}
