/*
 * Runs launch arguments through the app container's IOnInvokeWithArgs handlers, leaving out first
 * run and onboarding. A fake service logs each connect, each disconnect and each saved event type.
 * Launches builds one container per call and replays its launches in order, so a login link
 * affects the launches after it. A recorder subscribed to three message types collects what gets
 * published. Fixed 200 ms waits let the work the handlers start finish before the asserts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BrareVan.LorbeRel.Connection.TimeToConnect.Reporting;
using BrareVan.LorbeRel.Security.Contracts.Models.Authentication;
using Caliburn.Micro;
using LorbeRel.Application.ViewModels.Settings;
using LorbeRel.Application.ViewModels.Shell;
using LorbeRel.Application.Services.Vpn;
using LorbeRel.Core.Contracts.Interfaces.Startup;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Interfaces.Settings;
using LorbeRel.Core.Messages.Header;
using LorbeRel.Core.Messages.Tray;
using LorbeRel.Core.Messages.Notifications;
using LorbeRel.Core.Models;
using LorbeRel.Core.Models.Notifications.Login;
using LorbeRel.Core.Models.VpnProxy;
using LorbeRel.Launch.DeepLink;
using LorbeRel.ServiceProxy.Events;
using LorbeRel.ServiceProxy.Vpn;
using Xunit;
using DarkWebMonitorViewModel = LorbeRel.Application.ViewModels.DarkWebMonitor.MainViewModel;

namespace LorbeRel.Tests.App;

/// <summary>
/// Launches forwarded to the running app (the start runs BridaLia's handlers for each), through the app's container
/// with the service faked.
/// </summary>
public class StartupHandlersTests
{
    /// <summary>
    /// A login link with a non-empty exchange token. Tests that expect a connect send it before
    /// their connect arguments.
    /// </summary>
    private const string Login = "lorberel://login?action=login&status=done&exchange_token=t1";

    /// <summary>
    /// Add is locked on the list itself, since messages may arrive from more than one thread.
    /// Record's signature fits the facade's Subscribe callback.
    /// </summary>
    private sealed class Recorder : List<object>
    {
        public Task Record<T>(T e, CancellationToken _)
        {
            lock (this) Add(e!);
            return Task.CompletedTask;
        }
    }

    /// <summary>The service's connection manager and event store.</summary>
    private sealed class Service : List<string>, IVpnConnectionManagerProxy, IEventsProxy
    {
        /// <summary>
        /// SaveEvent records the event type instead of its JSON, which is how
        /// UiConnectionClickNotification appears among the calls. Members these tests don't expect
        /// to reach throw NotSupportedException.
        /// </summary>
        public Task Connect(VpnConnectionProxy connection) => Call("Connect");
        public Task Disconnect() => Call("Disconnect");
        public Task<VpnConnectionStatusProxy> GetCurrentConnection() => throw new NotSupportedException();
        public Task RegisterCallback() => Task.CompletedTask;
        public Task PauseKillSwitch() => throw new NotSupportedException();
        public Task UnpauseKillSwitch() => throw new NotSupportedException();
        public Task PauseInternetKillSwitch() => throw new NotSupportedException();
        public Task UnpauseInternetKillSwitch() => throw new NotSupportedException();
        public Task SaveEvent(string eventJson, string eventType) => Call(eventType);
        public Task SaveUnprocessedEvent(string eventJson) => throw new NotSupportedException();
        public Task<IEnumerable<string>> GetEvents(string eventType) => throw new NotSupportedException();
        public Task<IEnumerable<string>> GetUnprocessedEvents() => throw new NotSupportedException();
        public Task ClearUnprocessedEvents() => throw new NotSupportedException();
        private Task Call(string name) { lock (this) Add(name); return Task.CompletedTask; }
    }

    /// <summary>
    /// Initialises the shared arguments accessor with one launch's arguments. It then awaits each
    /// remaining handler in turn, in the order the container returns them.
    /// </summary>
    private static async Task Invoke(IContainer container, params string[] args)
    {
        var accessor = container.Resolve<IStartupArgumentsAccessor>();
        accessor.Initialize(args);
        // Leaving out FirstRunHandler and OnboardingStarter means only the other handlers react to
        // the launch.
        foreach (var handler in container.Resolve<IEnumerable<IOnInvokeWithArgs>>().Where(h => h is not LorbeRel.Launch.Handlers.FirstRunHandler and not LorbeRel.Application.ViewModels.LeapOnboarding.OnboardingStarter))
        {
            await handler.OnInvoke(accessor);
        }
    }

    private static Task<(Service, Recorder)> Launches(params string[] launches) => Launches(_ => { }, launches);

    /// <summary>Each launch's arguments are split at ';'. What reached the service, and the events published.</summary>
    private static async Task<(Service, Recorder)> Launches(Action<IContainer> inspect, params string[] launches)
    {
        var service = new Service();
        // The fake is registered as both proxies, and the two handler types are passed to
        // AppContainer.Build as well.
        using var container = AppContainer.Build(b => b.RegisterInstance(service).As<IVpnConnectionManagerProxy, IEventsProxy>(),
            typeof(DeepLinkHandler), typeof(VpnConnectionRequestHandler));
        var events = new Recorder();
        var facade = container.Resolve<IEventFacade>();
        // The subscriptions are made before any launch runs, so no message published during the
        // launches is missed.
        facade.Subscribe<OpenInAppNotificationPopup>(events.Record);
        facade.Subscribe<LegacyConnectionRequested>(events.Record);
        facade.Subscribe<DeepLinkUrlExpiredIssue>(events.Record);
        foreach (var launch in launches)
        {
            // Splitting after the executable name turns "-c;-g;Germany (Berlin)" into the three
            // arguments -c, -g and "Germany (Berlin)".
            await Invoke(container, ["LorbeRel.exe", .. launch.Split(';')]);
        }

        await Task.Delay(200);
        // inspect sees the container before it is disposed when this method returns.
        inspect(container);
        return (service, events);
    }

    [Fact]
    public async Task ForwardedDeepLinkReachesTheShellsHandlerWhenNoLegacyHandlerTakesIt()
    {
        var (_, events) = await Launches("lorberel://messages");

        Assert.IsType<OpenInAppNotificationPopup>(Assert.Single(events));
    }

    [Fact]
    public async Task LoginLinkSignsInSoConnectArgumentsAndLinkReachTheService()
    {
        var (service, _) = await Launches("--connect", "lorberel://connect", Login, "--connect", "--disconnect", "lorberel://connect");

        // Order() sorts the names, so the assert checks counts, not timing. Only two Connects
        // arrive for the four connect requests, so the --connect and link sent before the login
        // reach nothing. After the login, the --connect, the --disconnect and the connect link all
        // reach the service, and the link also saves a click event.
        Assert.Equal(new[] { "Connect", "Connect", "Disconnect", "UiConnectionClickNotification" }, service.Order());
    }

    [Fact]
    public async Task ConnectLinksClickReachesTimeToConnectReporting()
    {
        var clicks = Array.Empty<string>();
        // The clicks are copied inside the callback, because the container is disposed once
        // Launches returns.
        await Launches(c => clicks = c.Resolve<TimeToConnectReporter>().Clicks.ToArray(), Login, "lorberel://connect");

        Assert.Equal(new[] { "connect_deeplink" }, clicks);
    }

    [Fact]
    public async Task MfaFinishedLinkShowsMfaEnabledOnTheAccountPageAndTheBreachScannerLinkTheMonitorsTab()
    {
        // This container is built with DeepLinkHandler only, and the tabs are activated before the
        // links are opened.
        using var container = AppContainer.Build(b => b.RegisterInstance(new Service()).As<IVpnConnectionManagerProxy, IEventsProxy>(), typeof(DeepLinkHandler));
        var tabs = container.Resolve<MainScreenTabViewModel>();
        await ((IActivate)tabs).ActivateAsync();
        await Invoke(container, "LorbeRel.exe", Login);
        await Invoke(container, "LorbeRel.exe", "lorberel://mfa_finished");
        await Task.Delay(200);

        // After mfa_finished, the settings tab is active, showing the account page with MFA
        // enabled.
        var account = Assert.IsType<MyAccountViewModel>(Assert.IsType<SettingsTabViewModel>(tabs.ActiveItem).ActiveItem);
        Assert.Equal(MultiFactorAuthenticationStatus.Enabled, account.Mfa.Status);
        await Invoke(container, "LorbeRel.exe", "lorberel://breachscannersettings");
        await Task.Delay(200);
        // The breach scanner link switches the tabs to the dark web monitor page.
        Assert.IsType<DarkWebMonitorViewModel>(tabs.ActiveItem);
    }

    [Fact]
    public async Task LoginLinkWithoutAnAcceptedTokenDoesNotSignInAndIsExpiredWhenOpenedAgain()
    {
        const string link = "lorberel://login?action=login&status=done&exchange_token=";
        // With an empty exchange_token there is no sign-in, so the later --connect reaches nothing
        // in the service. Across the two openings, exactly one DeepLinkUrlExpiredIssue is
        // published.
        var (service, events) = await Launches(link, link, "--connect");

        Assert.Empty(service);
        Assert.IsType<DeepLinkUrlExpiredIssue>(Assert.Single(events));
    }

    [Fact]
    public async Task ConnectArgumentsWithGroupNameRequestTheCity()
    {
        // "Germany (Berlin)" is requested as a city connection for id 11, which is Berlin in the
        // cached servers, and one Connect reaches the service.
        var (service, events) = await Launches(Login, "-c;-g;Germany (Berlin)");

        var request = Assert.IsType<LegacyConnectionRequested>(Assert.Single(events));
        Assert.Equal(ConnectionType.City, request.Parameters.ConnectionType);
        Assert.Equal(11, request.Parameters.Query.CityId);
        Assert.Equal(new[] { "Connect" }, service);
    }
}
