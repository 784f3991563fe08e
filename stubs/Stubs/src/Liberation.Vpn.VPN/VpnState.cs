// Stand-in for the Liberation VPN engine (Liberation.Vpn): connection states.
namespace Liberation.Vpn.VPN
{
    public enum VpnState
    {
        Unknown,
        Connecting,
        Connected,
        Disconnecting,
        Disconnected,
        Failed,
        Error,
        Aborted,
        TimedOut
    }
}
