using LorbeRel.Core.Interfaces.Bus;
using LorbeRel.Core.Interfaces.Events;
using LorbeRel.Core.Models.Notifications;
using LorbeRel.ServiceProxy.Events;
using Newtonsoft.Json;

namespace LorbeRel.Application.Services.Events;

/// <summary>
/// The app's messaging bus: each event goes to the service's event store (its events endpoint), under its type's name.
/// </summary>
public class ServiceMessagingBus : IMessagingBus
{
    private readonly IEventsProxy _events;

    public ServiceMessagingBus(IEventsProxy events)
    {
        _events = events;
    }

    public Task RaiseEvent<T>(T @event) where T : Event => _events.SaveEvent(JsonConvert.SerializeObject(@event), typeof(T).Name);

    public Task RaiseEvent<T>(T @event, Guid sessionId) where T : Event
    {
        @event.SessionId = sessionId;
        return RaiseEvent(@event);
    }

    /// <summary>The app keeps no sessions of its own: the event goes as it is.</summary>
    public Task RaiseEvent<T>(T @event, EventSessionIdSource eventSessionIdSource) where T : Event => RaiseEvent(@event);
}
