// Stands in for the maker's HTTP library (BrareVan.LorbeRel.Infrastructure.Http.Configuration.HttpProcessorOptions).
using BrareVan.LorbeRel.Infrastructure.Http;

namespace BrareVan.LorbeRel.Infrastructure.Http.Configuration
{
    public class HttpProcessorOptions
    {
        public HttpHeaderOptions Header { get; } = new HttpHeaderOptions();
    }
}
