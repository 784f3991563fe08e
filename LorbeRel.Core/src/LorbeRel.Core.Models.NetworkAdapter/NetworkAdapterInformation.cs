/*
 * Immutable record of a network adapter's name and its IPv4 and IPv6 addresses, all set once in
 * the constructor, which checks none of them for null.
 */
using System.Net;

namespace LorbeRel.Core.Models.NetworkAdapter
{
    public class NetworkAdapterInformation
    {
        public NetworkAdapterInformation(string name, IPAddress ipv4Address, IPAddress ipv6Address)
        {
            Name = name;
            Ipv4Address = ipv4Address;
            Ipv6Address = ipv6Address;
        }

        public string Name { get; }

        public IPAddress Ipv4Address { get; }

        public IPAddress Ipv6Address { get; }
    }
}
