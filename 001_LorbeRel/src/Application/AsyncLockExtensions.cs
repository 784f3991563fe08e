/*
 * Gives each Type one AsyncLock for the whole process, created on first request and never removed.
 */
using System;
using System.Collections.Concurrent;
using Liberation.Vpn.Utilities;

namespace LorbeRel.Application
{
    internal static class AsyncLockExtensions
    {
        private static readonly ConcurrentDictionary<Type, AsyncLock> _typeLocks = new();

        internal static AsyncLock GetLock(this Type type)
        {
            // Racing callers all get the single lock that GetOrAdd stored.
            return _typeLocks.GetOrAdd(type, _ => new AsyncLock());
        }
    }
}
