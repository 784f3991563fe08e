/*
 * Data contract pairing a VpnProtocol with a string-to-string metadata map that starts empty; it
 * uses the core VpnProtocol, not VpnProtocolProxy.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using LorbeRel.Core.Models.Vpn;

namespace LorbeRel.Core.Models.VpnProxy
{
    [DataContract]
    public class VpnCredentialsProxy
    {
        [DataMember]
        public VpnProtocol Protocol { get; set; }

        [DataMember]
        public Dictionary<string, string> Metadata { get; set; } = new Dictionary<string, string>();
    }
}
