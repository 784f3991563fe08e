// Stands in for the maker's VPN contracts (BrareVan.LorbeRel.Vpn.Contracts.Notifications.TelioVpnConnectionErrorOccurred).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BrareVan.LorbeRel.Vpn.Contracts.Notifications
{
    public class TelioVpnConnectionErrorOccurred : MediatR.INotification
    {
        public TelioVpnConnectionErrorOccurred(BrareVan.LorbeRel.LegacyConnection.Common.VPN.TelioConnectionError error)
        {
            Error = error;
        }

        public BrareVan.LorbeRel.LegacyConnection.Common.VPN.TelioConnectionError Error { get; }
    }
}
