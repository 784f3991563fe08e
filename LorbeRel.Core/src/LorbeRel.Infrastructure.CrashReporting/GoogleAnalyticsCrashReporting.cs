/*
 * Filters an exception through the analytics ignore list and the optional limiter, bumps the
 * optional counter, then posts a form-encoded event without waiting for the response.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using LorbeRel.Core.Abstract.Log.Logging;
using LorbeRel.Core.Errors;
using LorbeRel.Core.Interfaces.ErrorHandling;
using LorbeRel.Core.Interfaces.Settings;

namespace LorbeRel.Infrastructure.CrashReporting
{
    /// <summary>
    /// Analytics client for exceptions: posts an exception event (type, message, handled, count, device id) to its
    /// HTTP client's base address; a failed send is logged.
    /// </summary>
    public class GoogleAnalyticsCrashReporting : ICrashReportingClient
    {
        private readonly IServiceErrorHandlerSettings _settings;
        private readonly HttpClient _httpClient;
        private readonly ICrashReportingLimiter _limiter;
        private readonly ICrashCounter _counter;
        /// <summary>
        /// Logs under the Analytics name rather than the class name.
        /// </summary>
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
            // The analytics ignore list is checked first; a null limiter lets everything else
            // through.
            if (_settings.GetAnalyticsIgnoredExceptions().Result.IsKnown(exception)
                || (_limiter != null && !_limiter.CanSend(exception)))
            {
                return;
            }

            // Counted only after filtering, so skipped exceptions do not raise the count; with no
            // counter every event reports 1.
            var count = _counter?.Count(exception) ?? 1;
            // A missing device id is sent as an empty string; handled goes as True or False.
            var exceptionEvent = new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["type"] = exception.GetType().FullName,
                ["message"] = exception.Message,
                ["handled"] = isHandled.ToString(),
                ["count"] = count.ToString(),
                ["deviceId"] = _settings.DeviceId ?? string.Empty
            });
            // The post is not awaited, so Send returns at once; the continuation runs only on
            // failure and logs the innermost exception's message.
            _httpClient.PostAsync(_httpClient.BaseAddress, exceptionEvent).ContinueWith(
                sent => _log.Warn($"Analytics exception event not sent: {sent.Exception.GetBaseException().Message}"),
                TaskContinuationOptions.OnlyOnFaulted);
        }
    }
}
