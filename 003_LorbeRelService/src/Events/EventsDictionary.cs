/*
 * Keeps the events for each event type in a list capped at a fixed size, plus a separate list of
 * pending unprocessed events that is drained when read. The class has no locking of its own;
 * EventsManager wraps every call in a lock.
 */
namespace LorbeRel.Service.Events
{
    using System.Collections.Generic;
    using System.Linq;

    public class EventsDictionary
    {
        /// <summary>
        /// Per-type cap: once a type's list grows past this count, its oldest entry is dropped.
        /// </summary>
        private readonly uint _maxSameTypeEvents;

        private readonly List<string> _unprocessedEvents;

        private readonly Dictionary<string, List<string>> _dictionary;

        public EventsDictionary(uint maxSameTypeEvents)
        {
            _dictionary = new Dictionary<string, List<string>>();
            _unprocessedEvents = new List<string>();
            _maxSameTypeEvents = maxSameTypeEvents;
        }

        public void Add(string eventType, string eventJson)
        {
            if (_dictionary.TryGetValue(eventType, out var valueList))
            {
                valueList.Add(eventJson);
                // With a cap of 3, a fourth Add for the same type brings Count to 4, so index 0,
                // the oldest, is removed and three remain.
                PopItemIfLimitReached(valueList);
            }
            else
            {
                // A type's first event starts a new list; the cap is checked only on later adds.
                valueList = new List<string> { eventJson };
                _dictionary.Add(eventType, valueList);
            }
        }

        public void AddUnprocessedEvent(string eventJson)
        {
            _unprocessedEvents.Add(eventJson);
        }

        public IEnumerable<string> GetEvents(string eventType)
        {
            if (!_dictionary.TryGetValue(eventType, out var valueList))
            {
                // An unknown type yields a new empty list that is not stored, so reading never
                // creates entries.
                valueList = new List<string>();
            }

            return valueList;
        }

        public void ClearUnprocessedEvents()
        {
            _unprocessedEvents.Clear();
        }

        public IEnumerable<string> GetUnprocessedEvents()
        {
            // The list is copied before it is cleared, so the caller keeps the events and each
            // pending event is returned only once.
            var list = _unprocessedEvents.ToList();
            ClearUnprocessedEvents();
            return list;
        }

        private void PopItemIfLimitReached(List<string> valueList)
        {
            if (valueList.Count > _maxSameTypeEvents)
            {
                valueList.RemoveAt(0);
            }
        }
    }
}
