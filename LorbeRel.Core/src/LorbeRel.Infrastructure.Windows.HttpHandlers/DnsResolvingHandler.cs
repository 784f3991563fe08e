/*
 * A delegating handler that checks host resolution before sending; the lookup result is discarded,
 * and the request goes on with its original URI.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Lorberel.Infrastructure.Windows.Dns;

namespace LorbeRel.Infrastructure.Windows.HttpHandlers
{
    /// <summary>
    /// Resolves the request's host before sending, so a host that does not resolve fails as an HttpRequestException.
    /// </summary>
    public class DnsResolvingHandler : DelegatingHandler
    {
        private readonly IDnsResolver _resolver;

        public DnsResolvingHandler(IDnsResolver resolver)
        {
            _resolver = resolver;
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            try
            {
                // DnsSafeHost strips IPv6 brackets, so the resolver gets a plain host name or
                // address.
                await _resolver.Resolve(request.RequestUri.DnsSafeHost);
            }
            catch (System.Net.Sockets.SocketException e)
            {
                // Wrapping the error lets anything that catches HttpRequestException, such as
                // ResiliencyHandler's GET retry, treat a lookup failure like other request
                // failures. Only SocketException is converted; other resolver errors pass through
                // unchanged.
                throw new HttpRequestException($"Could not resolve {request.RequestUri.DnsSafeHost}", e);
            }

            return await base.SendAsync(request, cancellationToken);
        }
    }
}
