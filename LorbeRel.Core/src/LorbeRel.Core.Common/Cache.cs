/*
 * Memoizes asynchronous fetches in a concurrent dictionary keyed by string, until Invalidate
 * removes the entry.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace LorbeRel.Core.Common
{
    /// <summary>
    /// Keeps fetched values by key until they are invalidated.
    /// </summary>
    public class Cache
    {
        private readonly ConcurrentDictionary<string, object> _values = new ConcurrentDictionary<string, object>();

        public async Task<T> Fetch<T>(string key, Func<Task<T>> fetch)
        {
            // A hit returns the stored object cast to T; a key reused with an incompatible T
            // throws InvalidCastException.
            if (_values.TryGetValue(key, out var value))
            {
                return (T)value;
            }

            // If fetch throws, nothing is stored and the next call fetches again. Two callers
            // missing the same key at once both fetch, and the later write is kept.
            var fetched = await fetch();
            _values[key] = fetched;
            return fetched;
        }

        public void Invalidate(string key)
        {
            _values.TryRemove(key, out _);
        }
    }
}
