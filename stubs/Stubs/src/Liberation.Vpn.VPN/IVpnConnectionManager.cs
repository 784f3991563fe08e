// Stand-in for the Liberation VPN engine (Liberation.Vpn): the manager's events.
using System;

namespace Liberation.Vpn.VPN
{
    public interface IVpnConnectionManager
    {
        event EventHandler<InitializeFinishedEventArgs> NordlynxInitializeFinished;
    }
}
