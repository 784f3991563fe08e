namespace LorbeRel.Core.Interfaces.Vpn;

/// <summary>
/// The connection preferences (protocol and the like).
/// </summary>
public interface IConnectionConfigFacade
{
    Task<LorbeRel.Core.Models.Vpn.VpnProtocol> GetVpnProtocol();
}
