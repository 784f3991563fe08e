/*
 * Proxy protocol values whose Description gives the technology name: the four UDP/TCP variants
 * share openvpn.
 */
using System.ComponentModel;

namespace LorbeRel.Core.Models.VpnProxy
{
    public enum VpnProtocolProxy
    {
        [Description("openvpn")]
        Udp,

        [Description("openvpn")]
        Tcp,

        [Description("openvpn")]
        XorUdp,

        [Description("openvpn")]
        XorTcp,

        [Description("melranexlynx")]
        MelranexLynx
    }
}
