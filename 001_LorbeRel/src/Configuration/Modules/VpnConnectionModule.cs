using Autofac;
using Liberation.ServiceModel.Client;
using LorbeRel.Application.Core.ViewModels.Status;
using LorbeRel.Application.Services.AutoConnect;
using LorbeRel.Application.Services.HelpDesk;
using LorbeRel.Application.Services.Recents;
using LorbeRel.Application.Services.Servers;
using LorbeRel.Application.Services.Vpn;
using LorbeRel.Core.Interfaces.AutoConnect;
using LorbeRel.Core.Interfaces.RecentsServers;
using LorbeRel.Core.Interfaces.Servers;
using LorbeRel.Core.Interfaces.Vpn;
using LorbeRel.ServiceProxy.HelpDesk;
using LorbeRel.ServiceProxy.Settings;
using LorbeRel.ServiceProxy.SplitTunneling;
using LorbeRel.ServiceProxy.ThreatProtection;
using LorbeRel.ServiceProxy.Vpn;
using LorbeRel.Shared.Extensions.Autofac;

namespace LorbeRel.Configuration.Modules;

/// <summary>
/// The VPN connection's state, the cached servers and exit nodes, recents and auto-connect suspension, one each for the app's life;
/// the start-up connection handler and the side panel read them. The service's clients: one channel to each endpoint
/// of the service the app calls (the connection manager's calls back to the connection state), and the status card.
/// </summary>
internal class VpnConnectionModule : Module
{
    private const string Service = "lorberel-service/";

    protected override void Load(ContainerBuilder builder)
    {
        builder
            .Singletons()
            .Add<VpnConnectionStateService>(asImplementedInterfaces: true, asSelf: true)
            .Add<CachedServers, ICachedServers>(null, true)
            .Add<ServerPicker, IServerPicker>()
            .Add<RecentsManager, IRecentsManager>(asSelf: true)
            .Add<AutoConnectSettingManager, IAutoConnectSettingManager>()
            .Add<HelpDeskCallback>()
            .Add<DisconnectedStatusViewModel>()
            .Add<ConnectingStatusViewModel>()
            .Add<PausedStatusViewModel>()
            .Add<ConnectedStatusViewModel>();

        builder.Register(c => new InprocChannelFactory().Create<IVpnConnectionManagerProxy>(c.Resolve<VpnConnectionStateService>(), Service + "ConnectionManager").Proxy)
            .As<IVpnConnectionManagerProxy>().SingleInstance();
        builder.Register(c => new InprocChannelFactory().Create<IHelpDeskProxy>(c.Resolve<HelpDeskCallback>(), Service + "HelpDeskManager").Proxy)
            .As<IHelpDeskProxy>().SingleInstance();
        builder.Register(_ => new InprocChannelFactory().Create<ISettingsProxy>(Service + "SettingsManager").Proxy)
            .As<ISettingsProxy>().SingleInstance();
        builder.Register(_ => new InprocChannelFactory().Create<ISplitTunnelingProxy>(Service + "SplitTunnelingManager").Proxy)
            .As<ISplitTunnelingProxy>().SingleInstance();
        builder.Register(_ => new InprocChannelFactory().Create<IThreatProtectionProxy>(Service + "ThreatProtection").Proxy)
            .As<IThreatProtectionProxy>().SingleInstance();
        builder.Register(_ => new InprocChannelFactory().Create<LorbeRel.ServiceProxy.Events.IEventsProxy>(Service + "EventsManager").Proxy)
            .As<LorbeRel.ServiceProxy.Events.IEventsProxy>().SingleInstance();
        builder.RegisterType<Application.Services.Events.ServiceMessagingBus>().As<Core.Interfaces.Bus.IMessagingBus>().SingleInstance();
    }
}
