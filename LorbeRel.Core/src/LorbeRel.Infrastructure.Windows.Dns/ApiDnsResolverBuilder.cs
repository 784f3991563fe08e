/*
 * Creates a new DnsResolver on each call and exposes it only through IDnsResolver.
 */
using Lorberel.Infrastructure.Windows.Dns;

namespace LorbeRel.Infrastructure.Windows.Dns
{
    public static class ApiDnsResolverBuilder
    {
        public static IDnsResolver Build()
        {
            return new DnsResolver();
        }
    }
}
