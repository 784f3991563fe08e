/*
 * A data contract for the internet kill switch: an enabled flag and a list of whitelisted app
 * strings, empty when constructed.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LorbeRel.ServiceProxy.Settings
{
    [DataContract]
    public class InternetKillSwitchSettingsProxy
    {
        [DataMember]
        public bool Enabled { get; set; }

        [DataMember]
        public List<string> WhitelistApps { get; set; } = new List<string>();
    }
}
