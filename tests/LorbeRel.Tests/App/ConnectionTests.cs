/*
 * Runs the app's real container with the VPN service's connection manager and settings replaced by
 * one in-memory fake. The tests check that connect, disconnect, pause and resume requests from the
 * side panel, status cards and tray reach the service in order, and that state callbacks flow back
 * into the state service and the dashboard cards. The fake records each call as a string. Several
 * of these paths complete asynchronously, so each test polls until the expected call count appears
 * before asserting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Autofac;
using BrareVan.Infrastructure.Settings.Configuration;
using BrareVan.LorbeRel.Vpn.Contracts.Messages;
using Caliburn.Micro;
using LorbeRel.Application.Core.ViewModels.Status;
using LorbeRel.Application.Core.ViewModels.Tray;
using LorbeRel.Application.Services.Vpn;
using LorbeRel.Application.ViewModels.Connection.Dashboard.ViewModels;
using LorbeRel.Core.Common;
using LorbeRel.Core.Contracts.Interfaces.Startup;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Messages.Notifications;
using LorbeRel.Core.Models.Servers;
using LorbeRel.Core.Models.UiStates;
using LorbeRel.Core.Models.Vpn;
using LorbeRel.Core.Models.VpnProxy;
using LorbeRel.ServiceProxy.Settings;
using LorbeRel.ServiceProxy.Vpn;
using LorbeRel.Core.Vpn;
using Xunit;
using VpnConnectionState = BrareVan.LorbeRel.Vpn.Contracts.Persistence.VpnConnectionState;

namespace LorbeRel.Tests.App;

public class ConnectionTests
{
    /// <summary>
    /// The service's connection manager and settings, and the connection preferences it shares with the app (the app
    /// keeps them in the service's data folder, which the tests can't move).
    /// </summary>
    private sealed class Service : IVpnConnectionManagerProxy, ISettingsProxy
    {
        /// <summary>
        /// Call names in arrival order; writes go through Call under a lock, while the tests read
        /// the count without one during polling.
        /// </summary>
        public List<string> Calls { get; } = new();
        /// <summary>
        /// Only Connect adds here, keeping the whole connection object so a test can check its IP
        /// and protocol.
        /// </summary>
        public List<VpnConnectionProxy> Connected { get; } = new();
        public Task Connect(VpnConnectionProxy connection) { Connected.Add(connection); return Call("Connect " + connection.DomainName); }
        public Task Disconnect() => Call("Disconnect");
        /// <summary>
        /// Always reports Connected with a null connection and zero duration; the state test
        /// expects Connected as the first published state.
        /// </summary>
        public Task<VpnConnectionStatusProxy> GetCurrentConnection() => Task.FromResult(new VpnConnectionStatusProxy(null, VpnStateProxy.Connected, TimeSpan.Zero));
        public Task RegisterCallback() => Call("RegisterCallback");
        public Task PauseKillSwitch() => Call("PauseKillSwitch");
        public Task UnpauseKillSwitch() => Call("UnpauseKillSwitch");
        public Task PauseInternetKillSwitch() => Call("PauseInternetKillSwitch");
        public Task UnpauseInternetKillSwitch() => Call("UnpauseInternetKillSwitch");
        /// <summary>
        /// None of the settings writes is expected by these tests, so each throws
        /// NotSupportedException and a test that triggered one would fail.
        /// </summary>
        public Task SetKillSwitch(KillSwitchSettingsProxy settings) => throw new NotSupportedException();
        public Task SetDeviceId(string deviceId) => throw new NotSupportedException();
        public Task SetInternetKillSwitch(InternetKillSwitchSettingsProxy settings) => throw new NotSupportedException();
        public Task SetLocalNetworkBlock(bool enable) => throw new NotSupportedException();
        public Task SetVpnTechnology(VpnTechnology vpnTechnology) => throw new NotSupportedException();
        public Task SetCanSendAnonymousData(bool canSendAnonymousData) => throw new NotSupportedException();
        public Task SetUpdateChannel(string updateChannel) => throw new NotSupportedException();
        /// <summary>
        /// Records the name and returns a completed task, so the caller never actually waits on the
        /// fake.
        /// </summary>
        private Task Call(string name) { lock (Calls) { Calls.Add(name); } return Task.CompletedTask; }
        /// <summary>
        /// Preferences under the key ConnectionPreferences in connection.db in the local app data
        /// folder; registering this instance lets the app read what a test writes into it.
        /// </summary>
        public UserSettingsStore Preferences { get; } = new((SettingsKey)"ConnectionPreferences", Path.Combine(ApplicationPaths.LocalAppData, "connection.db"));
    }

    /// <summary>The app's container with the service faked; the servers are the app's own, kept in its data folder.</summary>
    private static (IContainer, Service) Build()
    {
        var service = new Service();
        // The callback registers the single fake as both proxy interfaces, so connection and
        // settings calls land in the same Calls list; VpnConnectionRequestHandler is passed as a
        // further argument.
        return (AppContainer.Build(b =>
        {
            b.RegisterInstance(service).As<IVpnConnectionManagerProxy>().As<ISettingsProxy>();
            b.RegisterInstance(service.Preferences);
        }, typeof(VpnConnectionRequestHandler)), service);
    }

    /// <summary>
    /// Polls at most 100 times at 20 ms, about two seconds, and returns silently on timeout,
    /// leaving the assertions that follow to report the failure.
    /// </summary>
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
        // Written before any request, so the first Connect is expected to carry MelranexLynx as
        // its protocol.
        service.Preferences.Write("ConnectionPreferences:VpnProtocol", nameof(VpnProtocol.MelranexLynx));

        // A request naming a server directly; its hostname and IP are what the service should
        // receive.
        await facade.PublishAsync(new LegacyConnectionRequested(new UiConnectParameters
        {
            DirectServerToConnect = new ServerDescription { ServerConnectRelatedInfo = { Hostname = "us9.example", Ip = "10.1.2.3" } }
        }));
        // A request by country id only; the server is chosen from the app's own server data, and
        // the expected hostname appears in the assertion below.
        await facade.PublishAsync(new LegacyConnectionRequested(new UiConnectParameters { Query = new VpnServerQuery { CountryId = 2 } }));
        // QuickConnect is not awaited, so the test waits for three calls, which covers both
        // published requests and this one.
        container.Resolve<DisconnectedStatusViewModel>().QuickConnect();
        await Until(() => service.Calls.Count == 3);
        container.Resolve<TrayPopupViewModel>().DisconnectCommand.Execute(null);
        await Until(() => service.Calls.Count == 4);

        // Order is part of the check: both published requests, then the quick connect, then the
        // tray's disconnect.
        Assert.Equal(new[] { "Connect us9.example", "Connect nl1.lorberel.invalid", "Connect de1.lorberel.invalid", "Disconnect" }, service.Calls);
        Assert.Equal(("10.1.2.3", VpnProtocolProxy.MelranexLynx), (service.Connected[0].ServerIp, service.Connected[0].VpnProtocol));
    }

    [Fact]
    public async Task TheServicesStateReachesTheAppAndTheDashboardTilesStatusCardWhoseConnectingCardCancels()
    {
        var (container, service) = Build();
        var states = new List<VpnConnectionState>();
        // Subscribes on the in-process facade to record every published VpnConnectionStateChanged
        // under a lock.
        container.Resolve<BrareVan.Communication.InProcess.IEventFacade>().Subscribe<VpnConnectionStateChanged>((e, _) => { lock (states) { states.Add(e.State); } return Task.CompletedTask; });
        var state = container.Resolve<VpnConnectionStateService>();
        var tile = container.Resolve<ConnectionStateContainerViewModel>();
        // Activation is needed before the tile holds a status item; with no state yet it shows the
        // disconnected card.
        await ((IActivate)tile).ActivateAsync();
        Assert.IsType<DisconnectedStatusViewModel>(tile.ConnectedStatus.ActiveItem);

        // The startup step must register the service callback, the first recorded call, and one
        // state is expected to be published.
        await ((IAfterStartup)state).OnAfterStartup();
        await Until(() => states.Count == 1);
        ((IVpnEventsCallback)state).OnStateChanged(new VpnStateChangedArgsProxy(VpnStateProxy.Disconnecting, null, TimeSpan.Zero, null));
        // Waits for both the second state and the tile switching to the connecting card, since the
        // cast below relies on that.
        await Until(() => states.Count == 2 && tile.ConnectedStatus.ActiveItem is ConnectingStatusViewModel);
        ((ConnectingStatusViewModel)tile.ConnectedStatus.ActiveItem).Cancel();
        // Cancelling the connecting card is expected to send Disconnect as the second service
        // call.
        await Until(() => service.Calls.Count == 2);

        Assert.Equal(new[] { "RegisterCallback", "Disconnect" }, service.Calls);
        Assert.Equal(new[] { VpnConnectionState.Connected, VpnConnectionState.Disconnecting }, states);
        // The state service keeps the last state reported by the callback, even though cancelling
        // has requested a disconnect.
        Assert.Equal(VpnState.Disconnecting, state.VpnState);
    }

    [Fact]
    public async Task PauseLiftsTheKillSwitchesAndDisconnectsAndResumeConnectsToTheSameServerAgain()
    {
        var (container, service) = Build();
        var state = (IVpnEventsCallback)container.Resolve<VpnConnectionStateService>();
        var card = container.Resolve<ConnectedStatusViewModel>();
        var connection = new VpnConnectionProxy { DomainName = "de1.example" };
        // Marks the app as connected to de1.example, which gives the pause a server to come back
        // to.
        state.OnStateChanged(new VpnStateChangedArgsProxy(VpnStateProxy.Connected, connection, TimeSpan.Zero, null));

        // Pausing issues three calls in order: both kill switch pauses, then Disconnect.
        card.PauseCommand.Execute("1800");
        await Until(() => service.Calls.Count == 3);
        // The service's Disconnected callback is what gives the connected card a paused active
        // item.
        state.OnStateChanged(new VpnStateChangedArgsProxy(VpnStateProxy.Disconnected, null, TimeSpan.Zero, null));
        await Until(() => card.ActiveItem != null);
        var paused = Assert.IsType<PausedStatusViewModel>(card.ActiveItem);
        // Resume lifts both kill switch pauses before connecting to the same server again, and
        // clears IsPaused.
        await paused.Resume();

        Assert.Equal(new[] { "PauseKillSwitch", "PauseInternetKillSwitch", "Disconnect", "UnpauseKillSwitch", "UnpauseInternetKillSwitch", "Connect de1.example" }, service.Calls);
        Assert.False(container.Resolve<VpnConnectionStateService>().IsPaused);
    }

    [Fact]
    public async Task TheConnectedCardsDisconnectReachesTheService()
    {
        var (container, service) = Build();
        var card = container.Resolve<ConnectedStatusViewModel>();
        ((IVpnEventsCallback)container.Resolve<VpnConnectionStateService>()).OnStateChanged(new VpnStateChangedArgsProxy(VpnStateProxy.Connected, new VpnConnectionProxy(), TimeSpan.Zero, null));
        // The Connected callback alone makes the card report connected; no service call has been
        // made yet.
        Assert.True(card.IsConnected);

        card.Disconnect();
        await Until(() => service.Calls.Count == 1);

        Assert.Equal(new[] { "Disconnect" }, service.Calls);
    }
}
