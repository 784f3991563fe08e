// Stands in for the maker's network library (BrareVan.LorbeRel.Network): asks the IP look-up service at the address a
// setting gives (this machine, localhost) and reads its JSON answer; it reaches no other host.
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace BrareVan.LorbeRel.Network.Contracts.Insights
{
    public class IpInsightsService : IIpInsightsService
    {
        private static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        private readonly Uri _address;

        public IpInsightsService(Uri address)
        {
            _address = address;
        }

        public async Task<IpInsights> GetInsights(CancellationToken cancellationToken = default)
        {
            using (var response = await Client.GetAsync(_address, cancellationToken).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                var json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvert.DeserializeObject<IpInsights>(json) ?? throw new InvalidOperationException("Empty IP look-up answer.");
            }
        }
    }
}
