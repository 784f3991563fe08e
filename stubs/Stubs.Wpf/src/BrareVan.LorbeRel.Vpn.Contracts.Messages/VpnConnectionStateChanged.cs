// Stands in for the maker's VPN contracts (BrareVan.LorbeRel.Vpn.Contracts.Messages.VpnConnectionStateChanged): the
// connection's new state, published on the event bus.
using BrareVan.LorbeRel.Vpn.Contracts.Persistence;

namespace BrareVan.LorbeRel.Vpn.Contracts.Messages
{
    public class VpnConnectionStateChanged : MediatR.INotification
    {
        public VpnConnectionStateChanged(VpnConnectionState state)
        {
            State = state;
        }

        public VpnConnectionState State { get; }
    }
}
