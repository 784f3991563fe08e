using LorbeRel.Core.Models.Servers;
using LorbeRel.Core.Models.Vpn;

namespace LorbeRel.Core.Models.UiStates;

/// <summary>
/// The VPN connection's state as the UI shows it: the state, what was asked for and the server, when known.
/// </summary>
public class UiConnectionState
{
    public VpnState State { get; set; }
    public UiConnectParameters? ConnectionParameters { get; set; }
    public ServerDescription? ServerDescription { get; set; }
}
