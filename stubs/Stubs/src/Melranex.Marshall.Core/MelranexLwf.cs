// Stand-in for Melranex.Marshall's LWF driver calls (Melranex.Marshall.Core.MelranexLwf): no driver is
// called; it keeps the IPv6 status last asked for.
namespace Melranex.Marshall.Core
{
    public static class MelranexLwf
    {
        public static IPV6 Ipv6Status { get; private set; } = IPV6.Enable;

        public static void ChangeIPv6Status(IPV6 status)
        {
            Ipv6Status = status;
        }
    }
}
