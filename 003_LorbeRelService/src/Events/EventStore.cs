/*
 * Serializes events to JSON and queues each one in the shared EventsManager as an unprocessed
 * event. Save does its work synchronously and returns a task that has already finished.
 */
namespace LorbeRel.Service.Events
{
    using System.Threading.Tasks;
    using Core;
    using Core.JsonContractResolver;
    using Core.Models.Notifications;
    using Newtonsoft.Json;

    internal class EventStore : IEventStore
    {
        private readonly EventsManager _eventsManager;

        private readonly JsonSerializerSettings _serializerSettings;

        public EventStore(EventsManager eventsManager)
        {
            _eventsManager = eventsManager;

            // TypeNameHandling.All writes a $type entry for every object, so a reader can rebuild
            // the concrete Event subclass rather than the base type.
            _serializerSettings = new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.All,
                ContractResolver = new PrivateSetterContractResolver()
            };
        }

        public Task Save<T>(T theEvent)
            where T : Event
        {
            var json = JsonConvert.SerializeObject(theEvent, _serializerSettings);
            _eventsManager.SaveUnprocessedEvent(json);
            return Task.CompletedTask;
        }
    }
}
