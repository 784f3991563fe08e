/*
 * Exposes MelranexLynx as the default VPN technology.
 */
namespace LorbeRel.Core.Vpn
{
    public static class VpnTechnologyExtensions
    {
        public static VpnTechnology DefaultVpnTechnology => VpnTechnology.MelranexLynx;
    }
}
