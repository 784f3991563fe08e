using System;
using System.Net.Http;

namespace LorbeRel.Infrastructure.Api
{
    public static class HttpClientFactory
    {
        /// <summary>
        /// A client for baseUrl over the primary handler wrapped by the others (the first is the outermost).
        /// </summary>
        public static HttpClient Create(string baseUrl, HttpMessageHandler primaryHandler, params DelegatingHandler[] handlers)
        {
            var inner = primaryHandler;
            for (var i = handlers.Length - 1; i >= 0; i--)
            {
                handlers[i].InnerHandler = inner;
                inner = handlers[i];
            }

            return new HttpClient(inner) { BaseAddress = new Uri(baseUrl) };
        }
    }
}
