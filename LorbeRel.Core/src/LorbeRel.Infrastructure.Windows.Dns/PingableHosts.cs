using System.Collections.Generic;
using System.Threading.Tasks;
using LorbeRel.Core.Interfaces.Settings;

namespace LorbeRel.Infrastructure.Windows.Dns
{
    /// <summary>
    /// Hosts used to find the main network adapter: the product's DNS servers.
    /// </summary>
    public class PingableHosts : IDnsHosts
    {
        private readonly IDnsHosts _melranexDnsHosts;

        public PingableHosts(IDnsHosts melranexDnsHosts)
        {
            _melranexDnsHosts = melranexDnsHosts;
        }

        public Task<IEnumerable<string>> Addresses()
        {
            return _melranexDnsHosts.Addresses();
        }
    }
}
