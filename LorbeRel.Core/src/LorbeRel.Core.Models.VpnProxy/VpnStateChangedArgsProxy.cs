/*
 * Data contract for a VPN state change: the new state, the connection it concerns, the elapsed
 * duration and the provider version, all set once by the constructor.
 */
using System;
using System.Runtime.Serialization;

namespace LorbeRel.Core.Models.VpnProxy
{
    [DataContract]
    public class VpnStateChangedArgsProxy
    {
        public VpnStateChangedArgsProxy(VpnStateProxy state, VpnConnectionProxy connection, TimeSpan vpnConnectionDuration, string vpnProviderVersion)
        {
            State = state;
            Connection = connection;
            VpnConnectionDuration = vpnConnectionDuration;
            VpnProviderVersion = vpnProviderVersion;
        }

        [DataMember]
        public VpnStateProxy State { get; private set; }

        [DataMember]
        public VpnConnectionProxy Connection { get; private set; }

        [DataMember]
        public TimeSpan VpnConnectionDuration { get; private set; }

        /// <summary>
        /// Unlike in the error args, the version here is a required constructor argument, though
        /// null can still be passed.
        /// </summary>
        [DataMember]
        public string VpnProviderVersion { get; private set; }
    }
}
