using LorbeRel.Core.Interfaces.Vpn;
using LorbeRel.Core.Models.Vpn;

namespace LorbeRel.Application.Services.Vpn;

/// <summary>
/// The VPN connection's state as the app knows it. The VPN library (a stand-in here) reports no state
/// changes to the app, so it stays disconnected.
/// </summary>
public class VpnConnectionStateService : IVpnConnectionStateService
{
    public VpnState VpnState { get; } = VpnState.Disconnected;
}
