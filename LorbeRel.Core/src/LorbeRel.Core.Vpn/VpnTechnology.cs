/*
 * VPN technologies, with Description names matching those on VpnProtocolProxy.
 */
using System.ComponentModel;

namespace LorbeRel.Core.Vpn
{
    public enum VpnTechnology
    {
        [Description("openvpn")]
        OpenVpn,

        [Description("melranexlynx")]
        MelranexLynx
    }
}
