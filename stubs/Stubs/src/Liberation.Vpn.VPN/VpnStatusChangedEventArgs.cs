// Stand-in for the Liberation VPN engine (Liberation.Vpn): status change event data.
using System;

namespace Liberation.Vpn.VPN
{
    public class VpnStatusChangedEventArgs : EventArgs
    {
        public VpnStatusChangedEventArgs(VpnStatus status, string vpnProviderVersion, bool forceFixLeaks = false)
        {
            Status = status;
            VPNProviderVersion = vpnProviderVersion;
            ForceFixLeaks = forceFixLeaks;
        }

        public VpnStatus Status { get; }

        public string VPNProviderVersion { get; }

        public bool ForceFixLeaks { get; }
    }
}
