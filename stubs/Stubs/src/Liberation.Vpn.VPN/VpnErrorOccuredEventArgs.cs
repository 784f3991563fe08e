// Stand-in for the Liberation VPN engine (Liberation.Vpn): error event data.
using System;

namespace Liberation.Vpn.VPN
{
    public class VpnErrorOccuredEventArgs : EventArgs
    {
        public VpnErrorOccuredEventArgs(VpnManagerError managerError, VpnConnection connection, VpnState state, string vpnProviderVersion)
        {
            ManagerError = managerError;
            Connection = connection;
            State = state;
            VPNProviderVersion = vpnProviderVersion;
        }

        public VpnManagerError ManagerError { get; }

        public VpnConnection Connection { get; }

        public VpnState State { get; }

        public string VPNProviderVersion { get; }
    }
}
