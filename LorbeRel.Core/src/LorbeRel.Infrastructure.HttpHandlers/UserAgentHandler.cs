/*
 * Sets each request's User-Agent header to the fixed string given at construction, whatever the
 * request carried before.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace LorbeRel.Infrastructure.HttpHandlers
{
    public class UserAgentHandler : DelegatingHandler
    {
        private readonly string _userAgent;

        public UserAgentHandler(string userAgent)
        {
            _userAgent = userAgent;
        }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // Removing first leaves only this value instead of adding a second one next to an
            // existing header.
            request.Headers.Remove("User-Agent");
            // Without validation the string is stored unparsed, in whatever format it has.
            request.Headers.TryAddWithoutValidation("User-Agent", _userAgent);
            return base.SendAsync(request, cancellationToken);
        }
    }
}
