/*
 * Keeps one session id, created at construction, and returns it to every caller until a New
 * request replaces it for all later callers.
 */
using System;
using LorbeRel.Core.Interfaces.Events;

namespace LorbeRel.Infrastructure.EventSourcing
{
    public class EventSessionIdProvider : IEventSessionIdProvider
    {
        private readonly object _lock = new object();
        private Guid _current = Guid.NewGuid();

        public Guid GetEventSessionId(EventSessionIdSource source)
        {
            // The lock makes each replace-and-return atomic across threads.
            lock (_lock)
            {
                if (source == EventSessionIdSource.New)
                {
                    _current = Guid.NewGuid();
                }

                return _current;
            }
        }
    }
}
