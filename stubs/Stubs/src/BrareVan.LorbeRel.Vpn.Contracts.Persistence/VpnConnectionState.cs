// Stands in for the maker's VPN contracts (BrareVan.LorbeRel.Vpn.Contracts.Persistence.VpnConnectionState).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BrareVan.LorbeRel.Vpn.Contracts.Persistence
{
    public enum VpnConnectionState
    {
        Disconnected,
        Connecting,
        Connected,
        Disconnecting
    }
}
