/*
 * Resolves the editable template under the machine-wide application data folder. XorTcp and XorUdp
 * get one file, and every other protocol shares the second.
 */
using System;
using System.IO;
using LorbeRel.Core.Common;
using LorbeRel.Core.Models.Vpn;

namespace LorbeRel.Service.OpenVpn.ConfigTemplate.Common
{
    /// <summary>
    /// Points to the writable copy under CommonApplicationData, e.g.
    /// LorbeRel\configs\templates\xor_template.xslt for XOR protocols.
    /// </summary>
    public class TemplatePathByVpnProtocol : IScalar<string>
    {
        private const string TemplatePath = "LorbeRel\\configs\\templates\\template.xslt";
        private const string XorTemplatePath = "LorbeRel\\configs\\templates\\xor_template.xslt";
        private readonly VpnProtocol _protocol;

        public TemplatePathByVpnProtocol(VpnProtocol protocol)
        {
            _protocol = protocol;
        }

        public string Value()
        {
            // Looked up on every call, not once in the constructor. On a typical Windows system
            // CommonApplicationData is C:\ProgramData, so Tcp yields C:\ProgramData followed by
            // the TemplatePath constant, and XorTcp yields C:\ProgramData followed by
            // XorTemplatePath.
            var allUsersDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            
            return _protocol == VpnProtocol.XorTcp || _protocol == VpnProtocol.XorUdp 
                ? Path.Combine(allUsersDirectory, XorTemplatePath) 
                : Path.Combine(allUsersDirectory, TemplatePath);
        }
    }
}
