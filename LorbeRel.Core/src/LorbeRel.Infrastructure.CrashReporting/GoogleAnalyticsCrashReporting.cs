using System;
using System.Collections.Generic;
using System.Net.Http;
using LorbeRel.Core.Abstract.Log.Logging;
using LorbeRel.Core.Errors;
using LorbeRel.Core.Interfaces.ErrorHandling;
using LorbeRel.Core.Interfaces.Settings;

namespace LorbeRel.Infrastructure.CrashReporting
{
    /// <summary>
    /// Analytics client for exceptions: logs the event it would send to its HTTP client's host;
    /// nothing leaves the machine.
    /// </summary>
    public class GoogleAnalyticsCrashReporting : ICrashReportingClient
    {
        private readonly IServiceErrorHandlerSettings _settings;
        private readonly HttpClient _httpClient;
        private readonly ICrashReportingLimiter _limiter;
        private readonly ICrashCounter _counter;
        private readonly ILog _log = LogProvider.GetLogger("Analytics");

        public GoogleAnalyticsCrashReporting(IServiceErrorHandlerSettings settings, HttpClient httpClient,
            ICrashReportingLimiter limiter, ICrashCounter counter)
        {
            _settings = settings;
            _httpClient = httpClient;
            _limiter = limiter;
            _counter = counter;
        }

        public void Send(Exception exception, IDictionary<string, object> metadata, bool isHandled)
        {
            if (_settings.GetAnalyticsIgnoredExceptions().Result.IsKnown(exception)
                || (_limiter != null && !_limiter.CanSend(exception)))
            {
                return;
            }

            var count = _counter?.Count(exception) ?? 1;
            _log.Info($"Analytics exception event for {_httpClient.BaseAddress}: {exception.GetType().Name} (#{count}, handled: {isHandled})");
        }
    }
}
