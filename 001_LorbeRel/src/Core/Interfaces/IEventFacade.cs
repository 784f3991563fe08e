using LorbeRel.Core.Interfaces.Messaging;

namespace LorbeRel.Core.Interfaces;

public interface IEventFacade
{
    Task Publish<T>(T message, CancellationToken token = default) where T : IEvent;

    Task PublishOnUIThreadAsync<T>(T message, CancellationToken token = default) where T : IUiEvent;

    Task PublishAsync<T>(T @event, CancellationToken token = default) where T : IBaseEvent;

    /// <summary>
    /// Publishes the continuation once an event of type T that meets the condition is published.
    /// </summary>
    Task PublishAfter<T, C>(Func<T, bool> condition, C continuation) where T : IBaseEvent where C : IBaseEvent;

    void Subscribe<TNotification>(Func<TNotification, CancellationToken, Task> handler) where TNotification : class, IBaseEvent;

    void Unsubscribe<TNotification>(Func<TNotification, CancellationToken, Task> handler) where TNotification : class, IBaseEvent;
}
