/*
 * Maps a protocol to the server path of its XSLT template. XorTcp and XorUdp get the ovpn_xor
 * path, and every other protocol gets the ovpn path.
 */
using LorbeRel.Core.Common;
using LorbeRel.Core.Models.Vpn;

namespace LorbeRel.Service.OpenVpn.ConfigTemplate.Common
{
    public class TemplateUriByVpnProtocol : IScalar<string>
    {
        private const string XorTemplate = "/configs/templates/ovpn_xor/1.0/template.xslt";
        private const string Template = "/configs/templates/ovpn/1.0/template.xslt";
        private readonly VpnProtocol _protocol;

        public TemplateUriByVpnProtocol(VpnProtocol protocol)
        {
            _protocol = protocol;
        }

        public string Value()
        {
            // Both values are rooted paths with no scheme or host, so on their own they are not
            // absolute URIs.
            return _protocol == VpnProtocol.XorTcp || _protocol == VpnProtocol.XorUdp
                ? XorTemplate
                : Template;
        }
    }
}
