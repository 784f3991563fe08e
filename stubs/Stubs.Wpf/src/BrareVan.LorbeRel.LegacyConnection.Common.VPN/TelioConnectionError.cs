// Stands in for the maker's legacy connection library (BrareVan.LorbeRel.LegacyConnection.Common.VPN.TelioConnectionError).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BrareVan.LorbeRel.LegacyConnection.Common.VPN
{
    public enum TelioConnectionError
    {
        Unknown,
        Timeout,
        HandshakeFailed,
        PeerUnreachable
    }
}
