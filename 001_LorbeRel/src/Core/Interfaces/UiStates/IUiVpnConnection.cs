using LorbeRel.Core.Models.UiStates;

namespace LorbeRel.Core.Interfaces.UiStates;

/// <summary>
/// The VPN connection as the UI shows it.
/// </summary>
public interface IUiVpnConnection
{
    Task<UiConnectionState> State();
}
