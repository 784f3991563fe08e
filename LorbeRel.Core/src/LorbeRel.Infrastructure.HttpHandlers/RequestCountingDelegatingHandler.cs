/*
 * Reports the host of each outgoing request to the shared ApiRequestLogger, then passes the
 * request on unchanged.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using LorbeRel.Infrastructure.Api;

namespace LorbeRel.Infrastructure.HttpHandlers
{
    public class RequestCountingDelegatingHandler : DelegatingHandler
    {
        private readonly ApiRequestLogger _requestLogger;

        public RequestCountingDelegatingHandler(ApiRequestLogger requestLogger)
        {
            _requestLogger = requestLogger;
        }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // The host is recorded before sending, so requests that later fail are still counted;
            // only the host is passed, not the path.
            _requestLogger.LogRequest(request.RequestUri.Host);
            return base.SendAsync(request, cancellationToken);
        }
    }
}
