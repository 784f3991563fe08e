// Stands in for the maker's HTTP library (BrareVan.LorbeRel.Infrastructure.Http.HttpHeaderOptions): names the app sends in its requests' headers.
namespace BrareVan.LorbeRel.Infrastructure.Http
{
    public class HttpHeaderOptions
    {
        public string MelranexAgentAppName { get; set; }

        public string UserAgentAppName { get; set; }
    }
}
