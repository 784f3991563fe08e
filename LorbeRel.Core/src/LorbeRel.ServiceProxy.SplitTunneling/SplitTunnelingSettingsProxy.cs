/*
 * A data contract carrying split tunneling settings: the on/off flag, the mode, the app list and
 * the client app that is running.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using LorbeRel.Core.SplitTunneling;
using LorbeRel.ServiceProxy.Settings;

namespace LorbeRel.ServiceProxy.SplitTunneling
{
    [DataContract]
    public class SplitTunnelingSettingsProxy
    {
        [DataMember]
        public bool SplitTunnelingEnabled { get; set; }

        [DataMember]
        public ServiceSplitTunnelingMode ServiceSplitTunnelingMode { get; set; }

        /// <summary>
        /// Reuses AppInfoProxy from the settings contracts; the list is empty when constructed.
        /// </summary>
        [DataMember]
        public List<AppInfoProxy> Apps { get; set; } = new List<AppInfoProxy>();

        [DataMember]
        public string CurrentRunningClientApp { get; set; }
    }
}
