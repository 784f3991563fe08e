// Stands in for the maker's VPN contracts (BrareVan.LorbeRel.Vpn.Contracts.Messages.DedicatedIp.DedicatedIpBuyButtonClicked).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BrareVan.LorbeRel.Vpn.Contracts.Messages.DedicatedIp
{
    public class DedicatedIpBuyButtonClicked : MediatR.INotification
    {
    }
}
