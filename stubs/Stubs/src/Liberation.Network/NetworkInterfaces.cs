// Stand-in for the Liberation network library (Liberation.Network.NetworkInterfaces): it changes no
// adapter, it keeps whether IPv6 was asked to be on.
namespace Liberation.Network
{
    public class NetworkInterfaces
    {
        public bool IsIpv6Enabled { get; private set; } = true;

        public void EnableIPV6()
        {
            IsIpv6Enabled = true;
        }

        public void DisableIPV6()
        {
            IsIpv6Enabled = false;
        }
    }
}
