using System.Net;
using System.Threading.Tasks;

namespace Lorberel.Infrastructure.Windows.Dns
{
    /// <summary>
    /// Resolves host names with the system resolver.
    /// </summary>
    public class DnsResolver : IDnsResolver
    {
        public Task<IPAddress[]> Resolve(string host)
        {
            return System.Net.Dns.GetHostAddressesAsync(host);
        }
    }
}
