using Autofac;
using LorbeRel.Application.Services.Vpn;
using LorbeRel.Core.Interfaces.Vpn;
using LorbeRel.Shared.Extensions.Autofac;

namespace LorbeRel.Configuration.Modules;

/// <summary>
/// The VPN connection's state, one for the app's life; the start-up connection handler reads it.
/// </summary>
internal class VpnConnectionModule : Module
{
    protected override void Load(ContainerBuilder builder)
    {
        builder
            .Singletons()
            .Add<VpnConnectionStateService, IVpnConnectionStateService>();
    }
}
