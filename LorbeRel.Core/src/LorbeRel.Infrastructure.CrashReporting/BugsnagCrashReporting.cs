using System;
using System.Collections.Generic;
using System.Linq;
using LorbeRel.Core.Abstract.Log.Logging;
using LorbeRel.Core.Interfaces.ErrorHandling;
using LorbeRel.Core.Interfaces.Settings;

namespace LorbeRel.Infrastructure.CrashReporting
{
    /// <summary>
    /// Crash reporting client: logs the report it would send; nothing leaves the machine.
    /// </summary>
    public class BugsnagCrashReporting : ICrashReportingClient
    {
        private readonly string _apiKey;
        private readonly IServiceErrorHandlerSettings _settings;
        private readonly ICrashReportingLimiter _limiter;
        private readonly ILog _log = LogProvider.GetLogger("CrashReporting");

        public BugsnagCrashReporting(string apiKey, IServiceErrorHandlerSettings settings, ICrashReportingLimiter limiter)
        {
            _apiKey = apiKey;
            _settings = settings;
            _limiter = limiter;
        }

        public void Send(Exception exception, IDictionary<string, object> metadata, bool isHandled)
        {
            if (string.IsNullOrEmpty(_apiKey) || !_limiter.CanSend(exception))
            {
                return;
            }

            var data = metadata == null ? string.Empty : string.Join(", ", metadata.Select(m => $"{m.Key}={m.Value}"));
            _log.Info($"Crash report (handled: {isHandled}, device: {_settings.DeviceId}): {exception.GetType().Name}: {exception.Message} {data}");
        }
    }
}
