/*
 * Protocols in the core VPN model; VpnProtocolProxy mirrors all of them but Udp1194.
 */
namespace LorbeRel.Core.Models.Vpn
{
    public enum VpnProtocol
    {
        Udp,
        Tcp,
        XorUdp,
        XorTcp,
        MelranexLynx,
        Udp1194
    }
}
