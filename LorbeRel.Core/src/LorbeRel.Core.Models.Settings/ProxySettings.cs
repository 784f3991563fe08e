/*
 * Data contract with a user security id, an enabled flag and a proxy host, all serialized as
 * members.
 */
using System.Runtime.Serialization;

namespace LorbeRel.Core.Models.Settings
{
    [DataContract]
    public class ProxySettings
    {
        [DataMember]
        public string UserSecurityId { get; set; }

        [DataMember]
        public bool Enabled { get; set; }

        [DataMember]
        public string Host { get; set; }
    }
}
