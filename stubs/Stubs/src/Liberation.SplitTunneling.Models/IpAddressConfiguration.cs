// Stand-in for the Liberation split-tunnelling library (Liberation.SplitTunneling.Models): an adapter's addresses.
using System.Net;

namespace Liberation.SplitTunneling.Models
{
    public class IpAddressConfiguration
    {
        public IpAddressConfiguration(IPAddress ipv4Address, IPAddress ipv6Address)
        {
            Ipv4Address = ipv4Address;
            Ipv6Address = ipv6Address;
        }

        public IPAddress Ipv4Address { get; }

        public IPAddress Ipv6Address { get; }
    }
}
