/*
 * Produces the final config text. It compiles the XSLT template read from an
 * IOpenVpnConfigTemplate and applies it to the XML document that OpenVpnXmlConfig builds. The
 * template is read and compiled before the XML is built, and a new transform is compiled on every
 * Read.
 */
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Xsl;
using LorbeRel.Core.Abstract.Log.Logging;
using LorbeRel.Core.Errors;
using LorbeRel.Resources.Properties;
using System.IO;
using LorbeRel.Service.OpenVpn.ConfigTemplate;

namespace LorbeRel.Service.OpenVpn.Configs
{
    public class OpenVpnTemplatedConfig : IOpenVpnConfig
    {
        private readonly OpenVpnXmlConfig _openVpnXmlConfig;
        private readonly IOpenVpnConfigTemplate _configTemplate;

        public OpenVpnTemplatedConfig(OpenVpnXmlConfig openVpnXmlConfig, IOpenVpnConfigTemplate configTemplate)
        {
            _openVpnXmlConfig = openVpnXmlConfig;
            _configTemplate = configTemplate;
        }

        public async Task<string> Read()
        {
            try
            {
                var transform = CreateTransform(await _configTemplate.Read());
                return ApplyTransform(await _openVpnXmlConfig.Read(), transform);
            }
            catch (XsltException e)
            {
                // Only XsltException is wrapped; errors thrown by either Read call propagate as
                // they are.
                throw new LorbeRelCoreException(Exceptions.FailedToApplyXlstTransform, e);
            }
        }

        private static XslCompiledTransform CreateTransform(string xsltTemplate)
        {
            using (var xsltTemplateStream = new StringReader(xsltTemplate))
            using (var transformReader = XmlReader.Create(xsltTemplateStream))
            {
                var transform = new XslCompiledTransform();
                // Load compiles the stylesheet. With the default settings used here, the
                // document() function and embedded scripts stay disabled.
                transform.Load(transformReader);
                return transform;
            }
        }

        private static string ApplyTransform(string configContent, XslCompiledTransform transform)
        {
            using (var ovpnConfigStream = new StringReader(configContent))
            using (var ovpnReader = XmlReader.Create(ovpnConfigStream))
            using (var ovpnWriter = new StringWriter())
            {
                // A null argument list runs the stylesheet without parameters. The output is
                // collected in memory and returned as one string, so nothing is written to disk
                // here.
                transform.Transform(ovpnReader, null, ovpnWriter);
                return ovpnWriter.ToString();
            }
        }
    }
}
