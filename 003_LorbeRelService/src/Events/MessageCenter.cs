/*
 * Stamps each event with a session id and passes it to the event store. A connection click or a
 * direct connection intent starts a new session in SessionManager. Every other event reuses the
 * current session id, unless the caller supplies an id of its own.
 */
namespace LorbeRel.Service.Events
{
    using System.Threading.Tasks;
    using Actions;
    using Core.Interfaces.MessageQueue;
    using Core.Models.Notifications;
    using Session;

    internal class MessageCenter : IMessageCenter
    {
        private readonly SessionManager _sessionManager;

        private readonly IEventStore _eventStore;

        public MessageCenter(SessionManager sessionManager, IEventStore eventStore, ActionsManager actionManager)
        {
            _sessionManager = sessionManager;
            _eventStore = eventStore;
        }

        public async Task PublishToMessageCenter<TEventBase>(TEventBase eventItem)
            where TEventBase : Event
        {
            System.Guid sessionId;
            // Only these two notification types rotate the session, so the events that follow them
            // share the new id.
            if (eventItem is UiConnectionClickNotification || eventItem is DirectToServerConnectionIntentNotification)
            {
                sessionId = _sessionManager.CreateNewGuid();
            }
            else
            {
                sessionId = _sessionManager.GetGuid();
            }

            await PublishToMessageCenter(eventItem, sessionId);
        }

        public Task PublishToMessageCenter<TEventBase>(TEventBase eventItem, System.Guid sessionId)
            where TEventBase : Event
        {
            // This overwrites any SessionId the event already carried.
            eventItem.SessionId = sessionId;
            // The null-conditional means publishing is silently skipped when no event store was
            // supplied.
            _eventStore?.Save(eventItem);
            return Task.CompletedTask;
        }
    }
}
