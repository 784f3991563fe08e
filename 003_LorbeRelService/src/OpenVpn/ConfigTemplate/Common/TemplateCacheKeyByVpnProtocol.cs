/*
 * Picks the cache key for a protocol's template. XorTcp and XorUdp map to "openvpn-xor-template",
 * and every other protocol maps to "openvpn-template", so all the non-Xor protocols share one
 * cached template.
 */
using LorbeRel.Core.Common;
using LorbeRel.Core.Models.Vpn;


namespace LorbeRel.Service.OpenVpn.ConfigTemplate.Common
{
    public sealed class TemplateCacheKeyByVpnProtocol : IScalar<string>
    {
        private readonly VpnProtocol _protocol;

        public TemplateCacheKeyByVpnProtocol(VpnProtocol protocol)
        {
            _protocol = protocol;
        }

        public string Value()
        {
            return _protocol == VpnProtocol.XorTcp || _protocol == VpnProtocol.XorUdp
                ? "openvpn-xor-template"
                : "openvpn-template";
        }
    }
}
