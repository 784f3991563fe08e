// Stands in for the maker's VPN contracts (BrareVan.LorbeRel.Vpn.Contracts.Requests.LegacyQuickConnectRequested).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BrareVan.LorbeRel.Vpn.Contracts.Requests
{
    public class LegacyQuickConnectRequested : MediatR.INotification
    {
        public LegacyQuickConnectRequested(string origin)
        {
            Origin = origin;
        }

        public string Origin { get; }
    }
}
