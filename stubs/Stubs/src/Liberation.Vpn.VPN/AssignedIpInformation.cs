// Stand-in for the Liberation VPN engine (Liberation.Vpn): addresses the tunnel adapter got.
using System.Net;

namespace Liberation.Vpn.VPN
{
    public class AssignedIpInformation
    {
        public AssignedIpInformation(IPAddress ipv4IpAddress, IPAddress ipv6IpAddress)
        {
            Ipv4IpAddress = ipv4IpAddress;
            Ipv6IpAddress = ipv6IpAddress;
        }

        public IPAddress Ipv4IpAddress { get; }

        public IPAddress Ipv6IpAddress { get; }
    }
}
