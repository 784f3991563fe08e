/*
 * Keeps a running count per exception type, keyed by the type's full name, that never resets.
 */
using System;
using System.Collections.Concurrent;
using LorbeRel.Core.Interfaces.ErrorHandling;
using LorbeRel.Core.Interfaces.Settings;

namespace LorbeRel.Infrastructure.CrashReporting
{
    /// <summary>
    /// Counts the exceptions reported, by type.
    /// </summary>
    public class BugsnagCrashCounter : ICrashCounter
    {
        private readonly IServiceErrorHandlerSettings _settings;
        private readonly ConcurrentDictionary<string, int> _counts = new ConcurrentDictionary<string, int>();

        public BugsnagCrashCounter(IServiceErrorHandlerSettings settings)
        {
            _settings = settings;
        }

        public int Count(Exception exception)
        {
            // Returns the count including this call: the third exception of one type yields 3;
            // subclasses count separately.
            return _counts.AddOrUpdate(exception.GetType().FullName, 1, (_, c) => c + 1);
        }
    }
}
