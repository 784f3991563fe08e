/*
 * Builds the path of the template file that lies beside the entry assembly. It chooses the Xor
 * template for XorTcp and XorUdp and the plain template for every other protocol, and it looks up
 * the directory again on each Value call.
 */
using System.IO;
using LorbeRel.Core.Assembly;
using LorbeRel.Core.Common;
using LorbeRel.Core.Models.Vpn;

namespace LorbeRel.Service.OpenVpn.ConfigTemplate.Common
{
    public class TemplateFallbackPathByVpnProtocol : IScalar<string>
    {

        private const string TemplatePath = "Resources\\templates\\template.xslt";
        private const string XorTemplatePath = "Resources\\templates\\xor_template.xslt";
        private readonly VpnProtocol _protocol;

        public TemplateFallbackPathByVpnProtocol(VpnProtocol protocol)
        {
            _protocol = protocol;
        }

        public string Value()
        {
            // Example: with an entry directory of D:\App, XorUdp yields
            // D:\App\Resources\templates\xor_template.xslt, while Udp or Tcp yields
            // D:\App\Resources\templates\template.xslt.
            var entryDirectory = SandboxAssembliesCache.EntryAssemblyDirectory();
            return _protocol == VpnProtocol.XorTcp || _protocol == VpnProtocol.XorUdp 
                ? Path.Combine(entryDirectory, XorTemplatePath)
                : Path.Combine(entryDirectory, TemplatePath);
        }
    }
}
