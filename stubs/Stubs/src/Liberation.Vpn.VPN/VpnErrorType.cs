// Stand-in for the Liberation VPN engine (Liberation.Vpn): error kinds.
namespace Liberation.Vpn.VPN
{
    public enum VpnErrorType
    {
        Generic,
        AuthenticationFailed,
        ConfigurationInvalid,
        ConnectionTimeout
    }
}
