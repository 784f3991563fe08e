// Stand-in for the Liberation VPN engine (Liberation.Vpn): analytics event data.
using System;

namespace Liberation.Vpn.VPN
{
    public class VpnAnalyticsEventArgs : EventArgs
    {
        public VpnAnalyticsEventArgs(LiberationVpnAnalyticsEventType analyticsType, string value)
        {
            AnalyticsType = analyticsType;
            Value = value;
        }

        public LiberationVpnAnalyticsEventType AnalyticsType { get; }

        public string Value { get; }
    }
}
