/*
 * Exposes EventsManager as a WCF service. One shared instance serves all clients, and it handles
 * one call at a time. Each operation runs synchronously and returns a task that has already
 * completed. GetEvents returns a snapshot, and GetUnprocessedEvents also empties the pending list,
 * so in the unprocessed flow each event reaches only one caller.
 */
namespace LorbeRel.Service.Events
{
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.Threading.Tasks;
    using Application;
    using Core.Interfaces.ErrorHandling;
    using ServiceProxy.Events;

    [ServiceBehavior(
        InstanceContextMode = InstanceContextMode.Single,
        ConcurrencyMode = ConcurrencyMode.Single)]
    public class WinServiceEventsProxy : ServiceErrorHandler, IEventsProxy
    {
        private readonly EventsManager _eventsManager;

        public WinServiceEventsProxy(
            EventsManager eventsManager,
            ICrashReporting crashReporting) : base(crashReporting)
        {
            _eventsManager = eventsManager;
        }

        public Task SaveEvent(string eventJson, string eventType)
        {
            _eventsManager.SaveEvent(eventJson, eventType);
            // Task.FromResult(true) is just a finished task here; the boolean carries no meaning
            // for callers.
            return Task.FromResult(true);
        }

        public Task SaveUnprocessedEvent(string eventJson)
        {
            _eventsManager.SaveUnprocessedEvent(eventJson);
            return Task.FromResult(true);
        }

        public Task<IEnumerable<string>> GetEvents(string eventType)
        {
            return Task.FromResult(_eventsManager.GetEvents(eventType));
        }

        public Task<IEnumerable<string>> GetUnprocessedEvents()
        {
            // This call drains the pending queue, so a second call with no new saves returns an
            // empty sequence.
            return Task.FromResult(_eventsManager.GetUnprocessedEvents());
        }

        public Task ClearUnprocessedEvents()
        {
            _eventsManager.ClearUnprocessedEvents();
            return Task.FromResult(true);
        }
    }
}
