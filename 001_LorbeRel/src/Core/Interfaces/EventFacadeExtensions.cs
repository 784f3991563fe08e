using LorbeRel.Core.Interfaces.Messaging;
using LorbeRel.Shared;

namespace LorbeRel.Core.Interfaces;

public static class EventFacadeExtensions
{
    /// <summary>
    /// Publishes without waiting for the handlers.
    /// </summary>
    public static void PublishAndForget<T>(this IEventFacade eventFacade, T @event) where T : IBaseEvent
        => eventFacade.PublishAsync(@event).SafeIgnore();
}
