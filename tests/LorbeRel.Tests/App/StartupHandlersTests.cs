using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Autofac.Extensions.DependencyInjection;
using Autofac.Features.Variance;
using BrareVan.LorbeRel.Infrastructure.UI.Abstractions.Navigation;
using BrareVan.LorbeRel.Security.Contracts.Models.Users;
using BrareVan.LorbeRel.Shell.Abstractions.DeepLinks.Extensions;
using LorbeRel.Application;
using LorbeRel.Configuration.Modules;
using LorbeRel.Core.Contracts.Interfaces.Startup;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Interfaces.AutoConnect;
using LorbeRel.Core.Interfaces.Meshnet;
using LorbeRel.Core.Interfaces.RecentsServers;
using LorbeRel.Core.Interfaces.Servers;
using LorbeRel.Core.Interfaces.Vpn;
using LorbeRel.Core.Interfaces.Settings;
using LorbeRel.Core.Messages.EvriLix;
using LorbeRel.Core.Messages.Header;
using LorbeRel.Core.Messages.Tray;
using LorbeRel.Core.Messages.Notifications;
using LorbeRel.Core.Models;
using LorbeRel.Core.Models.RecentsServers;
using LorbeRel.Core.Models.Servers;
using LorbeRel.Core.Models.Settings;
using LorbeRel.Core.Models.Vpn;
using LorbeRel.Launch.DeepLink;
using LorbeRel.Launch.DeepLink.Handlers;
using LorbeRel.Launch.DeepLinkHandlers.Handlers;
using MediatR;
using MediatR.Courier;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace LorbeRel.Tests.App;

public class StartupHandlersTests
{
    private sealed class Fakes(bool loggedIn) : ICurrentUser, IAutoConnectSettingManager, IRecentsManager, ICachedServers, IExitNodesServers,
        IConnectionConfigFacade, IServerGroups, IServerPicker, IAppSettingsManager
    {
        public User User { get; } = new("user@example.com", loggedIn);
        public SettingsDto Get() => new();
        public void Save(Action<SettingsDto> change) => change(Get());
        public Task SuspendAutoConnectOnManualDisconnect() => Task.CompletedTask;
        public Task<IEnumerable<Recent>> GetRecents() => Task.FromResult(Enumerable.Empty<Recent>());
        Task<IEnumerable<ServerDescription>> ICachedServers.Servers() => Task.FromResult(Enumerable.Empty<ServerDescription>());
        Task<IEnumerable<ServerDescription>> IExitNodesServers.Servers() => Task.FromResult(Enumerable.Empty<ServerDescription>());
        public Task<VpnProtocol> GetVpnProtocol() => Task.FromResult(default(VpnProtocol));
        public Task<IEnumerable<ServerGroup>> Groups() => Task.FromResult<IEnumerable<ServerGroup>>(new ServerGroup[] { new City { Id = 7, Name = "Berlin", CountryName = "Germany" } });
        public Task<ServerDescription?> GetServerById(int serverId) => Task.FromResult<ServerDescription?>(null);
    }

    private sealed class Recorder : List<object>
    {
        public Task Record<T>(T e, CancellationToken _)
        {
            lock (this) Add(e!);
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// The start-up module's handlers over the app's event facade and deep link dispatch, as the
    /// start runs them for a launch forwarded from a second process.
    /// </summary>
    private static (IContainer, List<object>) Build(bool loggedIn = true)
    {
        var services = new ServiceCollection();
        services.AddMediatR(c => c.RegisterServicesFromAssemblyContaining<StartupHandlersTests>());
        services.AddLogging();
        services.AddDeepLink<OpenNotificationsDeepLinkActionHandler>("messages");
        var builder = new ContainerBuilder();
        builder.RegisterSource(new ContravariantRegistrationSource());
        builder.Populate(services);
        builder.RegisterModule<AppStartupModule>();
        builder.RegisterModule<VpnConnectionModule>();
        builder.RegisterType<MediatRCourier>().As<ICourier>().As<INotificationHandler<INotification>>().SingleInstance();
        builder.RegisterType<EventFacade>().AsImplementedInterfaces().SingleInstance();
        builder.RegisterType<DeepLinkHandler>().AsImplementedInterfaces();
        builder.RegisterType<LorbeRel.Launch.DeepLink.Handlers.EventPublishingDeepLinkActionHandler>().As<IDeepLinkActionHandler>();
        builder.RegisterType<EmptyDeeplinkActionHandler>().As<IDeepLinkActionHandler>();
        builder.RegisterType<NavigationService>().As<INavigationService>();
        builder.RegisterInstance(new Fakes(loggedIn)).AsImplementedInterfaces();
        var container = builder.Build();
        var published = new Recorder();
        var facade = container.Resolve<IEventFacade>();
        facade.Subscribe<OpenInAppNotificationPopup>(published.Record);
        facade.Subscribe<LegacyConnectionRequested>(published.Record);
        facade.Subscribe<ShowShell>(published.Record);
        facade.Subscribe<DisplayEvriLixTab>(published.Record);
        return (container, published);
    }

    private static async Task Invoke(IContainer container, params string[] args)
    {
        var accessor = container.Resolve<IStartupArgumentsAccessor>();
        accessor.Initialize(args);
        foreach (var handler in container.Resolve<IEnumerable<IOnInvokeWithArgs>>().Where(h => h is not LorbeRel.Launch.Handlers.FirstRunHandler and not LorbeRel.Application.ViewModels.LeapOnboarding.OnboardingStarter))
        {
            await handler.OnInvoke(accessor);
        }
    }

    [Fact]
    public async Task ForwardedDeepLinkReachesTheShellsHandlerWhenNoLegacyHandlerTakesIt()
    {
        var (container, published) = Build();

        await Invoke(container, "LorbeRel.exe", "lorberel://messages");

        Assert.IsType<OpenInAppNotificationPopup>(Assert.Single(published));
    }

    [Theory]
    [InlineData(true, 2)]
    [InlineData(false, 1)]
    public async Task LegacyHandlerShowsTheShellAndActsOnlyForASignedInUser(bool loggedIn, int published)
    {
        var (container, events) = Build(loggedIn);

        await Invoke(container, "LorbeRel.exe", "lorberel://evrilix");

        Assert.IsType<ShowShell>(events[0]);
        Assert.Equal(published, events.Count);
    }

    [Fact]
    public async Task LaunchMinimisedSetOnTheSettingsPageHidesTheShellOnlyOnTheFirstPlainLaunch()
    {
        var settings = new LorbeRel.Infrastructure.Settings.AppSettingsManager(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "settings.json"));
        new LorbeRel.Application.ViewModels.Settings.General.StartMinimizedViewModel(settings).IsEnabled = true;
        using var container = AppContainer.Build(b => b.RegisterInstance(settings).As<IAppSettingsManager>());
        var events = new Recorder();
        container.Resolve<IEventFacade>().Subscribe<ShowShell>(events.Record);

        await Invoke(container, "LorbeRel.exe");
        Assert.Empty(events);
        await Invoke(container, "LorbeRel.exe");

        Assert.IsType<ShowShell>(Assert.Single(events));
    }

    [Fact]
    public async Task ConnectArgumentsWithGroupNameRequestTheCity()
    {
        var (container, published) = Build();

        await Invoke(container, "LorbeRel.exe", "-c", "-g", "Germany (Berlin)");
        await Task.Delay(100);

        var request = Assert.IsType<LegacyConnectionRequested>(Assert.Single(published));
        Assert.Equal(ConnectionType.City, request.Parameters.ConnectionType);
        Assert.Equal(7, request.Parameters.Query.CityId);
    }

    /// <summary>The service's connection manager.</summary>
    private sealed class Service : List<string>, LorbeRel.ServiceProxy.Vpn.IVpnConnectionManagerProxy
    {
        public Task Connect(LorbeRel.Core.Models.VpnProxy.VpnConnectionProxy connection) => Call("Connect");
        public Task Disconnect() => Call("Disconnect");
        public Task<LorbeRel.Core.Models.VpnProxy.VpnConnectionStatusProxy> GetCurrentConnection() => throw new NotSupportedException();
        public Task RegisterCallback() => Task.CompletedTask;
        public Task PauseKillSwitch() => throw new NotSupportedException();
        public Task UnpauseKillSwitch() => throw new NotSupportedException();
        public Task PauseInternetKillSwitch() => throw new NotSupportedException();
        public Task UnpauseInternetKillSwitch() => throw new NotSupportedException();
        private Task Call(string name) { lock (this) Add(name); return Task.CompletedTask; }
    }

    /// <summary>Launches forwarded to the app's container (the service faked); what reached the service, and the events.</summary>
    private static async Task<(Service, Recorder)> Launches(params string[] launches)
    {
        var service = new Service();
        using var container = AppContainer.Build(b => b.RegisterInstance(service).As<LorbeRel.ServiceProxy.Vpn.IVpnConnectionManagerProxy>(),
            typeof(DeepLinkHandler), typeof(LorbeRel.Application.Services.Vpn.VpnConnectionRequestHandler));
        var events = new Recorder();
        container.Resolve<IEventFacade>().Subscribe<LorbeRel.Core.Models.Notifications.Login.DeepLinkUrlExpiredIssue>(events.Record);
        foreach (var launch in launches)
        {
            await Invoke(container, ["LorbeRel.exe", .. launch.Split(' ')]);
        }

        await Task.Delay(200);
        return (service, events);
    }

    [Fact]
    public async Task LoginLinkSignsInSoConnectAndDisconnectArgumentsReachTheService()
    {
        var (service, _) = await Launches("--connect", "lorberel://login?action=login&status=done&exchange_token=t1", "--connect", "--disconnect");

        Assert.Equal(new[] { "Connect", "Disconnect" }, service);
    }

    [Fact]
    public async Task LoginLinkWithoutAnAcceptedTokenDoesNotSignInAndIsExpiredWhenOpenedAgain()
    {
        const string link = "lorberel://login?action=login&status=done&exchange_token=";
        var (service, events) = await Launches(link, link, "--connect");

        Assert.Empty(service);
        Assert.IsType<LorbeRel.Core.Models.Notifications.Login.DeepLinkUrlExpiredIssue>(Assert.Single(events));
    }
}
