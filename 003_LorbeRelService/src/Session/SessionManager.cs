/*
 * Holds the current session GUID behind a lock. A fresh id is created at construction and replaced
 * on demand, so readers get either the old id or the new one and never a partial value.
 */
namespace LorbeRel.Service.Session
{
    using System;

    public class SessionManager
    {
        private readonly object _instanceLock = new object();

        private Guid _sessionGuid;

        public SessionManager()
        {
            _sessionGuid = Guid.NewGuid();
        }

        public Guid GetGuid()
        {
            lock (_instanceLock)
            {
                return _sessionGuid;
            }
        }

        public Guid CreateNewGuid()
        {
            lock (_instanceLock)
            {
                _sessionGuid = Guid.NewGuid();
                // The id is returned inside the lock, so the caller gets the id it created even if
                // another thread rotates it straight away.
                return _sessionGuid;
            }
        }
    }
}
