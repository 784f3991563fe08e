// Stand-in for the Liberation VPN engine (Liberation.Vpn): adapter initialisation finished.
using System;

namespace Liberation.Vpn.VPN
{
    public class InitializeFinishedEventArgs : EventArgs
    {
        public InitializeFinishedEventArgs(string technology)
        {
            Technology = technology;
        }

        public string Technology { get; }
    }
}
