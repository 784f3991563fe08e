// Stands in for the maker's VPN contracts (BrareVan.LorbeRel.Vpn.Contracts.Interfaces.IVpnConnectionIntent).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BrareVan.LorbeRel.Vpn.Contracts.Interfaces
{
    public interface IVpnConnectionIntent
    {
        bool IsRequested { get; }
    }
}
