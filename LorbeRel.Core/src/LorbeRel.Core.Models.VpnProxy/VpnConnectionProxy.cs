/*
 * Data contract describing a VPN connection target for serialization: server identity and address,
 * protocol, login, DNS hosts and per-protocol credentials.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LorbeRel.Core.Models.VpnProxy
{
    [DataContract]
    public class VpnConnectionProxy
    {
        [DataMember]
        public long ServerId { get; set; }

        [DataMember]
        public string ServerIp { get; set; }

        [DataMember]
        public string ServerDomain { get; set; }

        [DataMember]
        public string DomainName { get; set; }

        [DataMember]
        public VpnProtocolProxy VpnProtocol { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string Password { get; set; }

        /// <summary>
        /// Starts empty for an instance built in code, so callers can add hosts without a null
        /// check.
        /// </summary>
        [DataMember]
        public List<string> DnsHosts { get; set; } = new List<string>();

        [DataMember]
        public List<VpnCredentialsProxy> VpnCredentials { get; set; } = new List<VpnCredentialsProxy>();
    }
}
