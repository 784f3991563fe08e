/*
 * Builds the XML input document for the config transform from server addresses, local setting
 * strings and a protocol. Addresses are parsed in the constructor, so a malformed address throws
 * FormatException there. An unsupported protocol or address family throws NotSupportedException
 * only when Read runs. Read writes the ips element, then local, then technology, and writes ips or
 * local as a self-closing element when its list is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using LorbeRel.Core.Models.Vpn;
using LorbeRel.Resources.Properties;
using LogExtensions = LorbeRel.Core.Abstract.Log.Logging.LogExtensions;

namespace LorbeRel.Service.OpenVpn.Configs
{
    public class OpenVpnXmlConfig
    {
        private readonly List<IPAddress> _ipAddresses;
        private readonly VpnProtocol _protocol;
        private readonly List<string> _localSettings;

        /// <summary>
        /// Short form for one address and no local settings.
        /// </summary>
        public OpenVpnXmlConfig(string address, VpnProtocol vpnProtocol)
            : this(new []{address}, vpnProtocol, Enumerable.Empty<string>())
        {
        }
        public OpenVpnXmlConfig(IEnumerable<string> addresses, VpnProtocol protocol, IEnumerable<string> localSettings)
        {
            _localSettings = localSettings.ToList();
            // ToList forces every address to be parsed now, not on each Read. IPAddress.Parse
            // accepts both IPv4 and IPv6 text, and a null entry throws ArgumentNullException.
            _ipAddresses = addresses.Select(IPAddress.Parse).ToList();
            _protocol = protocol;
        }

        public async Task<string> Read()
        {
            var builder = new StringBuilder();
            builder.AppendLine("<?xml version=\"1.0\"?>");
            builder.AppendLine("<config xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">");

            AddIpAddresses(builder);
            AddLocalSettings(builder);

            builder.AppendLine($"  <technology identifier=\"{ParseProtocol(_protocol)}\" />");
            builder.AppendLine("</config>");

            // The document is built synchronously; Task.FromResult only wraps it to fit the
            // asynchronous signature.
            return await Task.FromResult(builder.ToString());
        }

        private void AddIpAddresses(StringBuilder builder)
        {
            if (_ipAddresses.Any())
            {
                builder.AppendLine("  <ips>");
                foreach (var ip in _ipAddresses)
                {
                    builder.AppendLine($"    <ip address=\"{ip}\" version=\"{ParseAddressFamily(ip.AddressFamily)}\" />");
                }

                builder.AppendLine("  </ips>");
            }
            else
            {
                builder.AppendLine("  <ips />");
            }
        }

        private void AddLocalSettings(StringBuilder builder)
        {
            if (_localSettings.Any())
            {
                builder.AppendLine("  <local>");

                foreach (var setting in _localSettings)
                {
                    // Each setting is inserted verbatim between the tags, so any markup inside it
                    // becomes part of the XML that the transform reads.
                    builder.AppendLine($"    <setting>{setting}</setting>");
                }

                builder.AppendLine("  </local>");
            }
            else
            {
                builder.AppendLine("  <local />");
            }
        }

        /// <summary>
        /// Maps the address family to the number written in the version attribute. InterNetwork
        /// gives 4, InterNetworkV6 gives 6, and any other family throws.
        /// </summary>
        private static int ParseAddressFamily(AddressFamily family)
        {
            if (family == AddressFamily.InterNetwork)
                return 4;

            if (family == AddressFamily.InterNetworkV6)
                return 6;

            throw new NotSupportedException(
                    string.Format(
                        Exceptions.AddressFamilyNotSupportedInOvpnConfiguration,
                        family
                    )
                );
        }

        /// <summary>
        /// Turns the protocol into the technology identifier. Only Udp, Tcp, XorUdp and XorTcp have
        /// a mapping; any other value throws NotSupportedException with the protocol in the
        /// message.
        /// </summary>
        private static string ParseProtocol(VpnProtocol protocol)
        {
            switch (protocol)
            {
                case VpnProtocol.Udp:
                    return "openvpn_udp";
                case VpnProtocol.Tcp:
                    return "openvpn_tcp";
                case VpnProtocol.XorUdp:
                    return "openvpn_xor_udp";
                case VpnProtocol.XorTcp:
                    return "openvpn_xor_tcp";
                default:
                    throw new NotSupportedException(
                        string.Format(
                            Exceptions.ProtocolNotSupportedInOvpnConfiguration,
                            protocol
                        )
                    );
            }
        }

    }
}
