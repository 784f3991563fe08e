// Stand-in for Melranex.Marshall (LWF driver calls): IPv6 switch values.
namespace Melranex.Marshall.Core
{
    public enum IPV6
    {
        Enable,
        Disable
    }
}
