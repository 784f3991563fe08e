// Stands in for the maker's VPN library (BrareVan.LorbeRel.Vpn.Configuration.VpnModule): its Autofac module; nothing of it is resolved by the app's own code.
using Autofac;

namespace BrareVan.LorbeRel.Vpn.Configuration
{
    public class VpnModule : Module
    {
    }
}
