/*
 * Entry point for raising events, with three ways to pick the session id. The caller can let
 * MessageCenter choose the id, pass one in, or name a source for IEventSessionIdProvider to
 * resolve. Every overload then publishes through IMessageCenter.
 */
namespace LorbeRel.Service.Events
{
    using System;
    using System.Threading.Tasks;
    using Core.Interfaces.Bus;
    using Core.Interfaces.Events;
    using Core.Interfaces.MessageQueue;
    using Core.Models.Notifications;

    internal class MessagingBus : IMessagingBus
    {
        private readonly IMessageCenter _messageCenter;

        private readonly IEventSessionIdProvider _eventSessionIdProvider;

        public MessagingBus(IMessageCenter messageCenter, IEventSessionIdProvider eventSessionIdProvider)
        {
            _messageCenter = messageCenter;
            _eventSessionIdProvider = eventSessionIdProvider;
        }

        public Task RaiseEvent<T>(T @event) where T : Event
        {
            // The session id is decided inside MessageCenter, which may start a new session
            // depending on the event type.
            return _messageCenter.PublishToMessageCenter(@event);
        }

        public Task RaiseEvent<T>(T @event, Guid sessionId) where T : Event
        {
            return _messageCenter.PublishToMessageCenter(@event, sessionId);
        }

        public Task RaiseEvent<T>(T @event, EventSessionIdSource eventSessionIdSource) where T : Event
        {
            // The id is resolved at call time, so it reflects the provider's state when the event
            // is raised.
            return _messageCenter.PublishToMessageCenter(@event, _eventSessionIdProvider.GetEventSessionId(eventSessionIdSource));
        }
    }
}
