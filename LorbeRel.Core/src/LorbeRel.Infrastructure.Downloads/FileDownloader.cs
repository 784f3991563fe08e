/*
 * Builds its HttpClient lazily on first download and fetches a path as text, resolving relative
 * paths against the resiliency URL read at request time.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using LorbeRel.Core.Interfaces.Resiliency;
using LorbeRel.Infrastructure.Resiliency;

namespace LorbeRel.Infrastructure.Downloads
{
    /// <summary>
    /// Downloads files from the current resiliency base URL through the given handler chain
    /// (the first handler is the outermost).
    /// </summary>
    public class FileDownloader
    {
        private readonly IResiliencyUrls _resiliencyUrls;
        private readonly Lazy<HttpClient> _client;

        public FileDownloader(IResiliencyUrls resiliencyUrls, string userAgent, HttpMessageHandler primaryHandler,
            params Func<DelegatingHandler>[] handlers)
        {
            _resiliencyUrls = resiliencyUrls;
            // The handler factories run once, when the client is first needed; with handlers [A,
            // B], B wraps the primary handler and A wraps B.
            _client = new Lazy<HttpClient>(() =>
            {
                var inner = primaryHandler;
                foreach (var handler in Enumerable.Reverse(handlers).Select(h => h()))
                {
                    handler.InnerHandler = inner;
                    inner = handler;
                }

                var client = new HttpClient(inner);
                // TryAddWithoutValidation keeps an unusual agent string from being rejected.
                client.DefaultRequestHeaders.TryAddWithoutValidation("User-Agent", userAgent);
                return client;
            });
        }

        public async Task<string> GetFileContentAsync(string path, CancellationToken cancellationToken = default)
        {
            // A path whose scheme starts with http, such as http or https, is used as is; anything
            // else is resolved against the base from UrlBase.From.
            var uri = Uri.TryCreate(path, UriKind.Absolute, out var absolute) && absolute.Scheme.StartsWith("http")
                ? absolute
                : new Uri(UrlBase.From(await _resiliencyUrls.Url), path);
            using (var response = await _client.Value.GetAsync(uri, cancellationToken))
            {
                // Throws HttpRequestException for a non-success status before any content is read.
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsStringAsync();
            }
        }
    }
}
