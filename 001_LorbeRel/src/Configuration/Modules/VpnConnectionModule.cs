using Autofac;
using LorbeRel.Application.Services.AutoConnect;
using LorbeRel.Application.Services.Recents;
using LorbeRel.Application.Services.Servers;
using LorbeRel.Application.Services.Vpn;
using LorbeRel.Core.Interfaces.AutoConnect;
using LorbeRel.Core.Interfaces.RecentsServers;
using LorbeRel.Core.Interfaces.Servers;
using LorbeRel.Core.Interfaces.Vpn;
using LorbeRel.Shared.Extensions.Autofac;

namespace LorbeRel.Configuration.Modules;

/// <summary>
/// The VPN connection's state, the cached servers and exit nodes, recents and auto-connect suspension, one each for the app's life;
/// the start-up connection handler and the side panel read them.
/// </summary>
internal class VpnConnectionModule : Module
{
    protected override void Load(ContainerBuilder builder)
    {
        builder
            .Singletons()
            .Add<VpnConnectionStateService, IVpnConnectionStateService>()
            .Add<CachedServers, ICachedServers>(null, true)
            .Add<ServerPicker, IServerPicker>()
            .Add<RecentsManager, IRecentsManager>()
            .Add<AutoConnectSettingManager, IAutoConnectSettingManager>();
    }
}
