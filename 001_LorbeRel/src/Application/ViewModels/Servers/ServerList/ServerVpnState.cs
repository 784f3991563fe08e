namespace LorbeRel.Application.ViewModels.Servers.ServerList;

/// <summary>
/// The VPN state of one server list entry: Idle unless the current connection goes to it.
/// </summary>
public enum ServerVpnState
{
    Idle,
    Connecting,
    Connected,
    Paused
}
