/*
 * Logs each request's method and URI at Info level before sending, then logs them again with the
 * numeric status code after the response arrives.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using LorbeRel.Core.Abstract.Log.Logging;

namespace LorbeRel.Infrastructure.HttpHandlers
{
    public class LoggingHandler : DelegatingHandler
    {
        private readonly ILog _log = LogProvider.GetCurrentClassLogger();

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            _log.Info($"{request.Method} {request.RequestUri}");
            // If the inner handler throws, the second log line is never written.
            var response = await base.SendAsync(request, cancellationToken);
            _log.Info($"{request.Method} {request.RequestUri}: {(int)response.StatusCode}");
            return response;
        }
    }
}
