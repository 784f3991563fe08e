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

    /// <summary>
    /// Publishes a message whose type is known only at run time (the type a toast's PublishMessage names); a message
    /// that is no event of the app is not published.
    /// </summary>
    public static Task PublishAsync(this IEventFacade eventFacade, object message)
        => message is IBaseEvent @event ? eventFacade.PublishAsync(@event) : Task.CompletedTask;
}
