/*
 * Data contract for a VPN error: the error, plus the connection, state and duration at that moment
 * and an optional provider version, all fixed by the constructor; LeakFixInProgress and Log stay
 * publicly settable so they can be filled in after construction.
 */
using System;
using System.Runtime.Serialization;

namespace LorbeRel.Core.Models.VpnProxy
{
    [DataContract]
    public class VpnErrorOccuredArgsProxy
    {
        public VpnErrorOccuredArgsProxy(VpnErrorProxy error, VpnConnectionProxy connection, VpnStateProxy state, TimeSpan vpnConnectionDuration, string vpnProviderVersion = null)
        {
            Error = error;
            Connection = connection;
            State = state;
            VpnConnectionDuration = vpnConnectionDuration;
            VpnProviderVersion = vpnProviderVersion;
        }

        [DataMember]
        public VpnErrorProxy Error { get; private set; }

        [DataMember]
        public VpnConnectionProxy Connection { get; private set; }

        [DataMember]
        public VpnStateProxy State { get; private set; }

        [DataMember]
        public TimeSpan VpnConnectionDuration { get; private set; }

        [DataMember]
        public string VpnProviderVersion { get; private set; }

        /// <summary>
        /// False until a caller sets it.
        /// </summary>
        [DataMember]
        public bool LeakFixInProgress { get; set; }

        [DataMember]
        public string Log { get; set; }
    }
}
