// Stand-in for the Liberation split-tunnelling library (Liberation.SplitTunneling.Models): what the driver is told.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Liberation.SplitTunneling.Models
{
    public class SplitTunnelingSettings
    {
        public SplitTunnelingSettings(Enum mode, IEnumerable<AppInfo> apps, IpAddressConfiguration physicalAdapter,
            IpAddressConfiguration vpnAdapter, IEnumerable<string> excludedAddresses, int maxConnections)
        {
            Mode = mode;
            Apps = apps.ToList();
            PhysicalAdapter = physicalAdapter;
            VpnAdapter = vpnAdapter;
            ExcludedAddresses = excludedAddresses?.ToList() ?? new List<string>();
            MaxConnections = maxConnections;
        }

        public Enum Mode { get; }

        public IReadOnlyList<AppInfo> Apps { get; }

        public IpAddressConfiguration PhysicalAdapter { get; }

        public IpAddressConfiguration VpnAdapter { get; }

        public IReadOnlyList<string> ExcludedAddresses { get; }

        public int MaxConnections { get; }
    }
}
