/*
 * A data contract for the kill switch: an enabled flag and the applications it covers, an empty
 * list when constructed.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LorbeRel.ServiceProxy.Settings
{
    [DataContract]
    public class KillSwitchSettingsProxy
    {
        [DataMember]
        public bool Enabled { get; set; }

        [DataMember]
        public List<AppInfoProxy> Applications { get; set; } = new List<AppInfoProxy>();
    }
}
