// Stands in for the maker's VPN library (BrareVan.LorbeRel.Vpn.Mqtt.VpnConnectionDelayProvider): how long a connection waits for pending MQTT work.
using System;

namespace BrareVan.LorbeRel.Vpn.Mqtt
{
    public class VpnConnectionDelayProvider
    {
        public TimeSpan Delay { get; set; } = TimeSpan.Zero;
    }
}
