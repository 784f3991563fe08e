/*
 * Tracks a window start and a count per exception type; settings are read, blocking, on each call.
 */
using System;
using System.Collections.Concurrent;
using LorbeRel.Core.Errors;
using LorbeRel.Core.Interfaces.ErrorHandling;
using LorbeRel.Core.Interfaces.Settings;

namespace LorbeRel.Infrastructure.CrashReporting
{
    /// <summary>
    /// Lets an exception through unless it is ignored, or the same type was sent as many times
    /// as the threshold within the timeout.
    /// </summary>
    public class BugsnagCrashReportingLimiter : ICrashReportingLimiter
    {
        private readonly IServiceErrorHandlerSettings _settings;
        private readonly ConcurrentDictionary<string, (DateTime Since, int Count)> _sent =
            new ConcurrentDictionary<string, (DateTime, int)>();

        public BugsnagCrashReportingLimiter(IServiceErrorHandlerSettings settings)
        {
            _settings = settings;
        }

        public bool CanSend(Exception exception)
        {
            // Ignored exceptions return before the counter, so they never use up the quota.
            if (_settings.GetCrashReportingIgnoredExceptions().Result.IsKnown(exception))
            {
                return false;
            }

            var timeout = _settings.GetBugsnagCrashReportingTimeout().Result;
            // A threshold of zero or below is raised to 1.
            var threshold = Math.Max(1, _settings.GetBugsnagCrashReportingThresholdCount().Result);
            var now = DateTime.UtcNow;
            // The window restarts once more than timeout has passed since its start; refused calls
            // still count. With threshold 3, calls 1–3 pass and a 4th in the window is refused.
            var entry = _sent.AddOrUpdate(exception.GetType().FullName, (now, 1),
                (_, e) => now - e.Since > timeout ? (now, 1) : (e.Since, e.Count + 1));
            return entry.Count <= threshold;
        }
    }
}
