// Stand-in for the Liberation VPN engine (Liberation.Vpn): reasons for a reconnect.
namespace Liberation.Vpn.VPN
{
    public enum VpnReconnectErrorType
    {
        Unknown,
        HandshakeTimeout
    }
}
