/*
 * Fans one exception out to the registered clients synchronously and returns an already completed
 * task; both overloads end in the metadata one.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LorbeRel.Core.Interfaces.ErrorHandling;
using LorbeRel.Core.Interfaces.Settings;

namespace LorbeRel.Infrastructure.CrashReporting
{
    /// <summary>
    /// Hands each exception to every crash reporting client while the user allows anonymous data;
    /// the analytics client only when sendToAnalytics is set.
    /// </summary>
    public class CrashReportingHub : ICrashReporting
    {
        private readonly IEnumerable<ICrashReportingClient> _clients;
        private readonly IServiceErrorHandlerSettings _settings;

        public CrashReportingHub(IEnumerable<ICrashReportingClient> clients, IServiceErrorHandlerSettings settings)
        {
            _clients = clients;
            _settings = settings;
        }

        public Task SendException(Exception exception, bool isHandled = true, bool sendToAnalytics = true)
        {
            // No metadata: a null map is passed through to each client.
            return SendException(exception, null, isHandled, sendToAnalytics);
        }

        public Task SendException(Exception exception, IDictionary<string, object> metadata, bool isHandled = true, bool sendToAnalytics = true)
        {
            // The consent flag is read on every call, so turning it off stops reporting from the
            // next exception on.
            if (!_settings.CanSendAnonymousData)
            {
                return Task.CompletedTask;
            }

            foreach (var client in _clients)
            {
                // The analytics client is recognised by its concrete type; other clients always
                // receive the exception.
                if (client is GoogleAnalyticsCrashReporting && !sendToAnalytics)
                {
                    continue;
                }

                // An exception from Send propagates to the caller directly, and the remaining
                // clients are not called.
                client.Send(exception, metadata, isHandled);
            }

            return Task.CompletedTask;
        }
    }
}
