/*
 * Thread-safe front for one EventsDictionary that keeps at most three events per type. Every read
 * and write takes the same lock, so calls from the service proxy and the event store never
 * interleave inside the dictionary.
 */
namespace LorbeRel.Service.Events
{
    using System.Collections.Generic;

    public class EventsManager
    {
        private readonly EventsDictionary _eventsDictionary;

        private readonly object _instanceLock = new object();

        public EventsManager()
        {
            // The cap of 3 means GetEvents returns at most the three newest events of a type.
            _eventsDictionary = new EventsDictionary(3);
        }

        public void SaveEvent(string eventJson, string eventType)
        {
            lock (_instanceLock)
            {
                _eventsDictionary.Add(eventType, eventJson);
            }
        }

        public void SaveUnprocessedEvent(string eventJson)
        {
            lock (_instanceLock)
            {
                _eventsDictionary.AddUnprocessedEvent(eventJson);
            }
        }

        /// <summary>
        /// Returns a snapshot of the events taken while the lock is held.
        /// </summary>
        public IEnumerable<string> GetEvents(string eventType)
        {
            lock (_instanceLock)
            {
                return new List<string>(_eventsDictionary.GetEvents(eventType));
            }
        }

        public IEnumerable<string> GetUnprocessedEvents()
        {
            lock (_instanceLock)
            {
                // Copying and clearing happen together under the lock, so an event added by
                // another thread goes to either this result or the next one and is never lost
                // between the two steps.
                return _eventsDictionary.GetUnprocessedEvents();
            }
        }

        public void ClearUnprocessedEvents()
        {
            lock (_instanceLock)
            {
                _eventsDictionary.ClearUnprocessedEvents();
            }
        }
    }
}
