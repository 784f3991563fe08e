// Stands in for the maker's DNS library (BrareVan.LorbeRel.Infrastructure.Dns.DnsConfiguration).
using System;

namespace BrareVan.LorbeRel.Infrastructure.Dns
{
    public class DnsConfiguration
    {
        public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(5);
    }
}
