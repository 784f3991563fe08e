using System;
using System.Collections.Generic;
using Bugsnag;
using LorbeRel.Core.Interfaces.ErrorHandling;
using LorbeRel.Core.Interfaces.Settings;
using LorbeRel.Resources.Properties;

namespace LorbeRel.Infrastructure.CrashReporting
{
    /// <summary>
    /// Crash reporting client: sends each report through Bugsnag's client to the crash reporting endpoint
    /// (ConstResources.CrashReportingUrl); without an API key nothing is sent.
    /// </summary>
    public class BugsnagCrashReporting : ICrashReportingClient
    {
        private readonly string _apiKey;
        private readonly IServiceErrorHandlerSettings _settings;
        private readonly ICrashReportingLimiter _limiter;
        private readonly Client _client;

        public BugsnagCrashReporting(string apiKey, IServiceErrorHandlerSettings settings, ICrashReportingLimiter limiter)
        {
            _apiKey = apiKey;
            _settings = settings;
            _limiter = limiter;
            if (!string.IsNullOrEmpty(apiKey))
            {
                // Only the reports handed to Send: the service's own handlers catch the unhandled ones.
                _client = new Client(new Configuration(apiKey) { Endpoint = new Uri(ConstResources.CrashReportingUrl), AutoNotify = false });
            }
        }

        public void Send(Exception exception, IDictionary<string, object> metadata, bool isHandled)
        {
            if (string.IsNullOrEmpty(_apiKey) || !_limiter.CanSend(exception))
            {
                return;
            }

            _client.Notify(exception, isHandled ? Bugsnag.Payload.HandledState.ForHandledException() : Bugsnag.Payload.HandledState.ForUnhandledException(), report =>
            {
                report.Event.User = new Bugsnag.Payload.User { Id = _settings.DeviceId };
                if (metadata != null)
                {
                    report.Event.Metadata.Add("metadata", metadata);
                }
            });
        }
    }
}
