namespace LorbeRel.Core.Interfaces.Vpn;

/// <summary>
/// The VPN connection's current state.
/// </summary>
public interface IVpnConnectionStateService
{
    LorbeRel.Core.Models.Vpn.VpnState VpnState { get; }
}
