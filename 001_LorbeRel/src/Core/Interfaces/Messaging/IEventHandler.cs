using MediatR;

namespace LorbeRel.Core.Interfaces.Messaging;

/// <summary>
/// A handler of an event published through the event facade; the bus delivers it as it delivers every notification.
/// </summary>
public interface IEventHandler<in T> : INotificationHandler<T>
    where T : INotification
{
}
