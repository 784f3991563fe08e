using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Autofac;
using BrareVan.LorbeRel.Vpn.Contracts.Messages;
using BrareVan.LorbeRel.Vpn.Contracts.Requests;
using Caliburn.Micro;
using LorbeRel.Application.Core.ViewModels.Status;
using LorbeRel.Application.Core.ViewModels.Tray;
using LorbeRel.Application.Services.Vpn;
using LorbeRel.Application.ViewModels.Connection.Dashboard.ViewModels;
using LorbeRel.Configuration.Modules;
using LorbeRel.Core.Contracts.Interfaces.Startup;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Interfaces.Servers;
using LorbeRel.Core.Interfaces.Vpn;
using LorbeRel.Core.Messages.Notifications;
using LorbeRel.Core.Models.Analytics;
using LorbeRel.Core.Models.Servers;
using LorbeRel.Core.Models.UiStates;
using LorbeRel.Core.Models.Vpn;
using LorbeRel.Core.Models.VpnProxy;
using LorbeRel.ServiceProxy.Settings;
using LorbeRel.ServiceProxy.Vpn;
using LorbeRel.Core.Vpn;
using MediatR.Courier;
using Xunit;
using VpnConnectionState = BrareVan.LorbeRel.Vpn.Contracts.Persistence.VpnConnectionState;

namespace LorbeRel.Tests.App;

public class ConnectionTests
{
    /// <summary>The service's connection manager and the kept server list.</summary>
    private sealed class Service : IVpnConnectionManagerProxy, ICachedServers, IConnectionConfigFacade, ISettingsProxy
    {
        public List<string> Calls { get; } = new();
        public VpnConnectionProxy? Connected { get; private set; }
        public Task Connect(VpnConnectionProxy connection) { Connected = connection; return Call("Connect " + connection.DomainName); }
        public Task Disconnect() => Call("Disconnect");
        public Task<VpnConnectionStatusProxy> GetCurrentConnection() => Task.FromResult(new VpnConnectionStatusProxy(Connected, VpnStateProxy.Connected, TimeSpan.Zero));
        public Task RegisterCallback() => Call("RegisterCallback");
        public Task PauseKillSwitch() => Call("PauseKillSwitch");
        public Task UnpauseKillSwitch() => Call("UnpauseKillSwitch");
        public Task PauseInternetKillSwitch() => Call("PauseInternetKillSwitch");
        public Task UnpauseInternetKillSwitch() => Call("UnpauseInternetKillSwitch");
        public Task SetKillSwitch(KillSwitchSettingsProxy settings) => throw new NotSupportedException();
        public Task SetDeviceId(string deviceId) => throw new NotSupportedException();
        public Task SetInternetKillSwitch(InternetKillSwitchSettingsProxy settings) => throw new NotSupportedException();
        public Task SetLocalNetworkBlock(bool enable) => throw new NotSupportedException();
        public Task SetVpnTechnology(VpnTechnology vpnTechnology) => throw new NotSupportedException();
        public Task SetCanSendAnonymousData(bool canSendAnonymousData) => throw new NotSupportedException();
        public Task SetUpdateChannel(string updateChannel) => throw new NotSupportedException();
        private Task Call(string name) { lock (Calls) { Calls.Add(name); } return Task.CompletedTask; }
        public Task<VpnProtocol> GetVpnProtocol() => Task.FromResult(VpnProtocol.MelranexLynx);
        public Task<IEnumerable<ServerDescription>> Servers() => Task.FromResult<IEnumerable<ServerDescription>>(new[] { Server("de1.example"), Server("nl1.example", 2) });
    }

    private static ServerDescription Server(string hostname, int countryId = 1) =>
        new() { Id = 1, CountryId = countryId, ServerConnectRelatedInfo = { Hostname = hostname, Ip = "10.1.2.3" } };

    /// <summary>
    /// The connection module and the app's handlers over the event facade, as the app's container joins them, with
    /// the service faked.
    /// </summary>
    private static (IContainer, Service) Build()
    {
        var service = new Service();
        var bus = new AppBus(builder =>
        {
            builder.RegisterModule<VpnConnectionModule>();
            builder.RegisterModule<TrayModule>();
            builder.RegisterType<VpnConnectionRequestHandler>().AsImplementedInterfaces();
            builder.RegisterInstance(service).AsImplementedInterfaces();
        });
        return (bus.Container, service);
    }

    private static async Task Until(Func<bool> condition)
    {
        for (var i = 0; i < 100 && !condition(); i++)
        {
            await Task.Delay(20);
        }
    }

    [Fact]
    public async Task RequestsFromTheSidePanelStatusCardAndTrayReachTheService()
    {
        var (container, service) = Build();
        var facade = container.Resolve<IEventFacade>();

        await facade.PublishAsync(new LegacyConnectionRequested(new UiConnectParameters { DirectServerToConnect = Server("us9.example") }));
        await facade.PublishAsync(new LegacyConnectionRequested(new UiConnectParameters { Query = new VpnServerQuery { CountryId = 2 } }));
        container.Resolve<DisconnectedStatusViewModel>().QuickConnect();
        await Until(() => service.Calls.Count == 3);
        container.Resolve<TrayPopupViewModel>().DisconnectCommand.Execute(null);
        await Until(() => service.Calls.Count == 4);

        Assert.Equal(new[] { "Connect us9.example", "Connect nl1.example", "Connect de1.example", "Disconnect" }, service.Calls);
        Assert.Equal("10.1.2.3", service.Connected!.ServerIp);
        Assert.Equal(VpnProtocolProxy.MelranexLynx, service.Connected.VpnProtocol);
    }

    [Fact]
    public async Task TheServicesStateReachesTheAppAndTheDashboardTilesStatusCardWhoseConnectingCardCancels()
    {
        var (container, service) = Build();
        var states = new List<VpnConnectionState>();
        container.Resolve<BrareVan.Communication.InProcess.IEventFacade>().Subscribe<VpnConnectionStateChanged>((e, _) => { lock (states) { states.Add(e.State); } return Task.CompletedTask; });
        var state = container.Resolve<VpnConnectionStateService>();
        var tile = new ConnectionStateContainerViewModel(container.Resolve<IVpnConnectionStateService>(), container.Resolve<ICourier>(), container.Resolve<ConnectedStatusViewModel>());
        await ((IActivate)tile).ActivateAsync();
        Assert.IsType<DisconnectedStatusViewModel>(tile.ConnectedStatus.ActiveItem);

        await container.Resolve<IAfterStartup>().OnAfterStartup();
        await Until(() => states.Count == 1);
        ((IVpnEventsCallback)state).OnStateChanged(new VpnStateChangedArgsProxy(VpnStateProxy.Disconnecting, null, TimeSpan.Zero, null));
        await Until(() => states.Count == 2 && tile.ConnectedStatus.ActiveItem is ConnectingStatusViewModel);
        ((ConnectingStatusViewModel)tile.ConnectedStatus.ActiveItem).Cancel();
        await Until(() => service.Calls.Count == 2);

        Assert.Equal(new[] { "RegisterCallback", "Disconnect" }, service.Calls);
        Assert.Equal(new[] { VpnConnectionState.Connected, VpnConnectionState.Disconnecting }, states);
        Assert.Equal(VpnState.Disconnecting, state.VpnState);
    }

    [Fact]
    public async Task PauseLiftsTheKillSwitchesAndDisconnectsAndResumeConnectsToTheSameServerAgain()
    {
        var (container, service) = Build();
        var state = (IVpnEventsCallback)container.Resolve<VpnConnectionStateService>();
        var card = container.Resolve<ConnectedStatusViewModel>();
        var connection = new VpnConnectionProxy { DomainName = "de1.example" };
        state.OnStateChanged(new VpnStateChangedArgsProxy(VpnStateProxy.Connected, connection, TimeSpan.Zero, null));

        card.PauseCommand.Execute("1800");
        await Until(() => service.Calls.Count == 3);
        state.OnStateChanged(new VpnStateChangedArgsProxy(VpnStateProxy.Disconnected, null, TimeSpan.Zero, null));
        await Until(() => card.ActiveItem != null);
        var paused = Assert.IsType<PausedStatusViewModel>(card.ActiveItem);
        await paused.Resume();

        Assert.Equal(new[] { "PauseKillSwitch", "PauseInternetKillSwitch", "Disconnect", "UnpauseKillSwitch", "UnpauseInternetKillSwitch", "Connect de1.example" }, service.Calls);
        Assert.False(container.Resolve<VpnConnectionStateService>().IsPaused);
    }

    [Fact]
    public async Task TheConnectedCardsDisconnectReachesTheService()
    {
        var service = new Service();
        using var container = AppContainer.Build(b => b.RegisterInstance(service).As<IVpnConnectionManagerProxy>(), typeof(VpnConnectionRequestHandler));
        var card = container.Resolve<ConnectedStatusViewModel>();
        ((IVpnEventsCallback)container.Resolve<VpnConnectionStateService>()).OnStateChanged(new VpnStateChangedArgsProxy(VpnStateProxy.Connected, new VpnConnectionProxy(), TimeSpan.Zero, null));
        Assert.True(card.IsConnected);

        card.Disconnect();
        await Until(() => service.Calls.Count == 1);

        Assert.Equal(new[] { "Disconnect" }, service.Calls);
    }
}
