/*
 * VPN connection states; Disconnected is the zero default value.
 */
namespace LorbeRel.Core.Models.Vpn;

public enum VpnState
{
    Disconnected,
    Connecting,
    Connected,
    Disconnecting,
    Reconnecting
}
