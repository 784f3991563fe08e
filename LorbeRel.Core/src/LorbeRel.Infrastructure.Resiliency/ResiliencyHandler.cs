/*
 * Sends a request and, when a GET throws HttpRequestException while no connection change is
 * flagged, advances the shared URL rotation, rebuilds the request on the next host with the same
 * path and query, reports the new host and loops. Any other exception or method, or a rotation
 * with no further URL, ends the loop with the exception.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using LorbeRel.Core.Abstract.Log.Logging;
using LorbeRel.Core.Interfaces.Bus;
using LorbeRel.Core.Interfaces.Resiliency;
using LorbeRel.Core.Models.Notifications.Resiliency;

namespace LorbeRel.Infrastructure.Resiliency
{
    /// <summary>
    /// Retries a failed GET on the next base URL, unless a VPN connection is changing.
    /// </summary>
    public class ResiliencyHandler : DelegatingHandler
    {
        private readonly IResiliencyUrls _resiliencyUrls;
        private readonly IMessagingBus _eventBus;
        private readonly string _logPrefix;
        private readonly ILog _log = LogProvider.GetCurrentClassLogger();

        public ResiliencyHandler(IResiliencyUrls resiliencyUrls, IMessagingBus eventBus, string logPrefix = "")
        {
            _resiliencyUrls = resiliencyUrls;
            _eventBus = eventBus;
            _logPrefix = logPrefix;
        }

        /// <summary>
        /// A public flag that callers set; while it is true, a failed GET is rethrown without
        /// rotating.
        /// </summary>
        public bool VpnChangingConnection { get; set; }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            while (true)
            {
                try
                {
                    return await base.SendAsync(request, cancellationToken);
                }
                catch (HttpRequestException e) when (request.Method == HttpMethod.Get && !VpnChangingConnection)
                {
                    // When Rotate reports no further URL, the original exception propagates to the
                    // caller.
                    if (!await _resiliencyUrls.Rotate())
                    {
                        throw;
                    }

                    // The path and query are kept: /v1/items?id=5 moves from the failing host to
                    // the next entry, which UrlBase turns into an https base when the entry has no
                    // scheme.
                    var next = new Uri(UrlBase.From(await _resiliencyUrls.Url), request.RequestUri.PathAndQuery);
                    _log.Warn($"{_logPrefix} request to {request.RequestUri.Host} failed ({e.Message}), trying {next.Host}");
                    // The bus is optional; when it is null, the notification is skipped.
                    if (_eventBus != null)
                    {
                        await _eventBus.RaiseEvent(new ResiliencyImplementationChangedNotification(next.Host));
                    }

                    // The new message carries only the method and the URI, so headers of the
                    // failed request are not copied.
                    request = new HttpRequestMessage(HttpMethod.Get, next);
                }
            }
        }
    }
}
