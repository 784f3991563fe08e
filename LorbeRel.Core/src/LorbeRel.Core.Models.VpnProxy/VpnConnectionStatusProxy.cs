/*
 * Snapshot of a connection, its state and its elapsed duration, sent as a data contract and
 * read-only outside the class.
 */
using System;
using System.Runtime.Serialization;

namespace LorbeRel.Core.Models.VpnProxy
{
    [DataContract]
    public class VpnConnectionStatusProxy
    {
        public VpnConnectionStatusProxy(VpnConnectionProxy connection, VpnStateProxy state, TimeSpan vpnConnectionDuration)
        {
            Connection = connection;
            State = state;
            VpnConnectionDuration = vpnConnectionDuration;
        }

        [DataMember]
        public VpnConnectionProxy Connection { get; private set; }

        [DataMember]
        public VpnStateProxy State { get; private set; }

        /// <summary>
        /// Elapsed connection time as a TimeSpan, carried alongside the state.
        /// </summary>
        [DataMember]
        public TimeSpan VpnConnectionDuration { get; private set; }
    }
}
