// Stands in for the maker's VPN contracts (BrareVan.LorbeRel.Vpn.Contracts.Requests.UiConnectionClicked).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BrareVan.LorbeRel.Vpn.Contracts.Requests
{
    public class UiConnectionClicked : MediatR.INotification
    {
        public UiConnectionClicked(string origin)
        {
            Origin = origin;
        }

        public string Origin { get; }
    }
}
