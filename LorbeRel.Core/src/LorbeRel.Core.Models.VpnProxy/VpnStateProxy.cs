/*
 * VPN connection states; Unknown is the default value.
 */
namespace LorbeRel.Core.Models.VpnProxy
{
    public enum VpnStateProxy
    {
        Unknown,
        Connecting,
        Connected,
        Disconnecting,
        Disconnected,
        Error
    }
}
