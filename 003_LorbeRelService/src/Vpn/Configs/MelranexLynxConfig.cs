/*
 * Turns a connection's MelranexLynx credentials into the text of a WireGuard-style config with one
 * interface and one peer. Build first checks the connection, its protocol and both credential
 * keys. It then writes the interface section (private key, fixed tunnel address, DNS list) and the
 * peer section (server public key, endpoint, keepalive). DNS comes from the connection's own hosts
 * when it has any, and otherwise from the injected DNS host source. A missing server public key is
 * also sent to crash reporting with the server id before it is thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using LorbeRel.Core.Abstract.Log.Logging;
using LorbeRel.Core.Common;
using LorbeRel.Core.Errors;
using LorbeRel.Core.Interfaces.ErrorHandling;
using LorbeRel.Core.Interfaces.Settings;
using LorbeRel.Core.Interfaces.Vpn;
using LorbeRel.Core.Models.Vpn;
using LorbeRel.Core.Models.VpnProxy;
using LorbeRel.Resources.Properties;

namespace LorbeRel.Service.Vpn.Configs
{
    /// <summary>
    /// Builds a WireGuard-format config text from the MelranexLynx credentials attached to a
    /// connection.
    /// </summary>
    public class MelranexLynxConfig : IVpnConfig
    {
        private readonly IDnsHosts _dnsHosts;
        private readonly ICrashReporting _crashReporting;
        public string AdapterDescription => Consts.NordlynxAdapterName;
        public string AdapterName => Consts.NordlynxAdapterName;
        private readonly ILog _log = LogProvider.GetLogger("Program");

        public MelranexLynxConfig(IDnsHosts dnsHosts, ICrashReporting crashReporting)
        {
            _dnsHosts = dnsHosts;
            _crashReporting = crashReporting;
        }

        public async Task<string> Build(VpnConnectionProxy connection)
        {
            // The null-conditional chain yields null for a null connection instead of throwing, so
            // the check below can still report the connection-null error.
            var credentials = connection?.VpnCredentials
                    ?.FirstOrDefault(x => x.Protocol == VpnProtocol.MelranexLynx)
                ;
            if (connection == null)
            {
                throw new LorbeRelCoreException(Exceptions.VpnConnectionNull);
            }

            if (connection.VpnProtocol != VpnProtocolProxy.MelranexLynx)
            {
                // The message appends the connection's actual protocol value after a space.
                throw new LorbeRelCoreException(
                    Exceptions.VpnConnectionNotNordlynx + " " + connection.VpnProtocol);
            }

            // Credentials are null when the list is null or holds no MelranexLynx entry.
            if (credentials == null)
            {
                throw new LorbeRelCoreException(Exceptions.FailedToGetMelranexLynxConfiguration);
            }

            // The private key is the user side; its absence is thrown without a crash report,
            // unlike the missing public key below.
            if (!credentials.Metadata.ContainsKey("private_key"))
            {
                throw new LorbeRelCoreException(Exceptions.FailedToGetMelranexLynxUserConfiguration);
            }

            if (!credentials.Metadata.ContainsKey("public_key"))
            {
                var exception = new LorbeRelCoreException(Exceptions.FailedToGetMelranexLynxServerConfiguration);

                var additionalData = new Dictionary<string, object>
                {
                    {"serverId", connection.ServerId}
                };

                // The same exception instance is reported with the serverId entry and then thrown,
                // so the caller and the report see one object.
                _crashReporting.SendException(exception, additionalData, true, true);
                throw exception;
            }

            // uses MelranexLynx keys and server IP to construct WG specific config
            var sb = new StringBuilder();
            sb.AppendLine("[Interface]");
            sb.AppendLine("PrivateKey = " + credentials.Metadata["private_key"]);
            sb.AppendLine("Address = 10.5.0.2/16");
            // When neither DNS source has entries this line is written as "DNS = " with nothing
            // after it.
            sb.AppendLine("DNS = " + await GetUpdatedDnsHosts(connection));
            sb.AppendLine("");
            sb.AppendLine("[Peer]");
            sb.AppendLine("PublicKey = " + credentials.Metadata["public_key"]);
            sb.AppendLine("AllowedIPs = 0.0.0.0/0");
            sb.AppendLine("Endpoint = " + connection.ServerIp + ":" + "51820");
            // Keepalive packets are sent every 25 seconds.
            sb.AppendLine("PersistentKeepalive = 25");

            return sb.ToString();
        }

        private async Task<string> GetUpdatedDnsHosts(VpnConnectionProxy connection)
        {
            var dnsHosts = (await _dnsHosts.Addresses())
                .Select(x => IPAddress.Parse(x).MapToIPv4().ToString())
                .ToList();

            // The connection's hosts take priority and are joined with ", ", so two hosts give "a,
            // b".
            if (connection.DnsHosts.Any())
            {
                return string.Join(", ", connection.DnsHosts);
            }

            if (dnsHosts.Any())
            {
                return string.Join(", ", dnsHosts);
            }

            return string.Empty;
        }
    }
}
