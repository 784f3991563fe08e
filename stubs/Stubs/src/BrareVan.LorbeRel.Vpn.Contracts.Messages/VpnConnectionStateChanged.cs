// Stands in for the maker's VPN contracts (BrareVan.LorbeRel.Vpn.Contracts.Messages.VpnConnectionStateChanged).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BrareVan.LorbeRel.Vpn.Contracts.Messages
{
    public class VpnConnectionStateChanged
    {
        public BrareVan.LorbeRel.Vpn.Contracts.Persistence.VpnConnectionState State { get; set; }
    }
}
