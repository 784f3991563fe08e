// Stand-in for the Liberation VPN engine (Liberation.Vpn): analytics event kinds.
namespace Liberation.Vpn.VPN
{
    public enum LiberationVpnAnalyticsEventType
    {
        AdapterCleaned,
        InitializeWait,
        ConnectionStep
    }
}
