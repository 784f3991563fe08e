/*
 * Keeps a per-host request counter in a ConcurrentDictionary and logs each new count at debug
 * level.
 */
using System.Collections.Concurrent;
using LorbeRel.Core.Abstract.Log.Logging;

namespace LorbeRel.Infrastructure.Api
{
    /// <summary>
    /// Counts API requests by host.
    /// </summary>
    public class ApiRequestLogger
    {
        private readonly ConcurrentDictionary<string, int> _counts = new ConcurrentDictionary<string, int>();
        private readonly ILog _log = LogProvider.GetCurrentClassLogger();

        public int Count(string host)
        {
            return _counts.TryGetValue(host, out var count) ? count : 0;
        }

        public void LogRequest(string host)
        {
            // AddOrUpdate returns the count after this request: 1 for a new host, then 2, 3 and so
            // on.
            var count = _counts.AddOrUpdate(host, 1, (_, c) => c + 1);
            _log.Debug($"Request {count} to {host}");
        }
    }
}
