using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BrareVan.LorbeRel.Network.Contracts.Insights;
using BrareVan.LorbeRel.Shell.Abstractions.Dashboard.Extensions;
using BrareVan.LorbeRel.DarkWebMonitor.Contracts;
using BrareVan.LorbeRel.Infrastructure.UI.Abstractions.Navigation;
using BrareVan.LorbeRel.Shell.Abstractions.Main.Configuration;
using BrareVan.LorbeRel.Shell.Abstractions.Navigation;
using BrareVan.LorbeRel.Shell.Abstractions.Navigation.Extensions;
using BrareVan.LorbeRel.Vpn.Contracts.Messages;
using BrareVan.LorbeRel.Vpn.Contracts.Persistence;
using Caliburn.Micro;
using LorbeRel.Application.Core.ViewModels.Shell;
using LorbeRel.Application.Core.ViewModels.SidePanel;
using LorbeRel.Application.Core.ViewModels.Tray;
using LorbeRel.Application.Services.Servers;
using LorbeRel.Application.ViewModels.Connection.Dashboard.ViewModels;
using LorbeRel.Application.ViewModels.Dashboard;
using LorbeRel.Application.ViewModels.Map;
using LorbeRel.Application.ViewModels.Search;
using LorbeRel.Application.ViewModels.Settings;
using LorbeRel.Application.ViewModels.Settings.Account;
using LorbeRel.Application.ViewModels.Shell;
using LorbeRel.Application.ViewModels.SidePanel;
using LorbeRel.Application.ViewModels.SidePanel.Connection;
using LorbeRel.Core.Interfaces.Application;
using LorbeRel.Core.Interfaces.RecentsServers;
using LorbeRel.Core.Interfaces.Vpn;
using LorbeRel.Core.Messages.DeepLink;
using LorbeRel.Core.Messages.Notifications;
using LorbeRel.Core.Models;
using LorbeRel.Core.Models.Application;
using LorbeRel.Core.Models.RecentsServers;
using LorbeRel.Core.Models.Servers;
using LorbeRel.Core.Models.UiStates;
using LorbeRel.Core.Models.Vpn;
using LorbeRel.Launch.DeepLink;
using LorbeRel.Launch.DeepLink.Handlers;
using Xunit;
using DarkWebMonitorViewModel = LorbeRel.Application.ViewModels.DarkWebMonitor.MainViewModel;
using NavigationUri = BrareVan.LorbeRel.Shell.Abstractions.Navigation.Uri.NavigationUri;
using ListModels = LorbeRel.Application.ViewModels.Servers.ServerList.Models;

namespace LorbeRel.Tests.App;

public class ShellTests : IDisposable
{
    private readonly string _serversPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "servers.json");

    public void Dispose()
    {
        if (File.Exists(_serversPath))
        {
            Directory.Delete(Path.GetDirectoryName(_serversPath)!, true);
        }
    }

    private sealed class Fakes : IAppWindowManager, IRecentsManager, IConnectionConfigFacade, IVpnConnectionStateService, IIpInsightsService
    {
        public readonly List<object> Shown = new();
        public IpInsights? Insights;

        public event EventHandler<WindowShownEventArgs>? WindowShown;
        public VpnState VpnState => VpnState.Disconnected;

        public Task ShowAsync<TViewModel>(TViewModel viewModel, bool shouldShowOverlay = true) { Shown.Add(viewModel!); return Task.CompletedTask; }
        public Task<bool?> ShowDialogAsync<TViewModel>(TViewModel viewModel) => Task.FromResult<bool?>(null);
        public Task<Recent[]> GetRecents() => Task.FromResult(new[] { new Recent { Name = "Germany", Type = RecentType.Country } });
        public Task<VpnProtocol> GetVpnProtocol() => Task.FromResult(default(VpnProtocol));
        public Task<IpInsights> GetInsights(CancellationToken cancellationToken = default) => Insights is { } i ? Task.FromResult(i) : throw new TimeoutException();
    }

    private sealed class Provider(params object[] services) : IServiceProvider
    {
        public object? GetService(Type serviceType) => services.FirstOrDefault(serviceType.IsInstanceOfType);
    }

    private SidePanelViewModel SidePanel(Fakes fakes, AppBus bus, CachedServers servers) =>
        new(new SearchBarViewModel(new SearchResultsViewModel(servers, servers, bus.Events)), new QuickConnectViewModel(null!), new SidePanelServersViewModel(fakes, servers, fakes, bus.Events, fakes));

    [Fact]
    public async Task ShellOpensTheDashboardTabWithSidePanelMapAndTilesAndHoldsTheTrayIcon()
    {
        var (fakes, bus, mapBus) = (new Fakes(), new AppBus(), new AppBus());
        var servers = new CachedServers(_serversPath);
        var connection = new ConnectionStateContainerViewModel(fakes, bus.Courier, null!);
        // The map's pan on a connection needs WPF's types, so it listens on a bus of its own.
        var dashboard = new DashboardOldContainerViewModel(SidePanel(fakes, bus, servers), new MiniMapViewModel(mapBus.Events, mapBus.Courier, servers),
            new[] { new DashboardItem("connection", typeof(object), typeof(ConnectionStateContainerViewModel)) }, new Provider(connection));
        var tabs = new MainScreenTabViewModel(new[] { new MainZoneItem("dashboard_old", typeof(object)).WithViewModel<DashboardOldContainerViewModel>() }, new Provider(dashboard), new Navigator(), new NavigationService([]));
        var shell = new ShellViewModel(bus.Events, fakes, tabs, new TrayIconViewModel(bus.Events));

        await ((IActivate)shell).ActivateAsync();

        Assert.IsType<TrayIconViewModel>(shell.TrayIcon);
        Assert.Same(tabs, shell.ActiveItem);
        Assert.Same(dashboard, tabs.ActiveItem);
        Assert.True(connection.IsActive);
        await bus.Publish(new VpnConnectionStateChanged(VpnConnectionState.Connected));
        Assert.Equal(ConnectionState.Connected, connection.State);
    }

    [Fact]
    public async Task DeepLinksShowTheTabRegisteredForTheirAddress()
    {
        var navigator = new Navigator();
        var navigationService = new NavigationService(new[] { new NavigationTarget("darkWebMonitor") });
        var (monitor, settings) = (new DarkWebMonitorViewModel(new DarkWebMonitorService(_serversPath + ".monitor")), new SettingsTabViewModel([], null!, new MyAccountViewModel(new MfaViewModel(new AppBus().Events)), navigator));
        var tabs = new MainScreenTabViewModel(new[] { new MainZoneItem("darkWebMonitor", typeof(object)).WithViewModel<DarkWebMonitorViewModel>().WithNavigationUri("darkWebMonitor"),
            new MainZoneItem("settings", typeof(object)).WithViewModel<SettingsTabViewModel>() }, new Provider(monitor, settings), navigator, navigationService);
        await ((IActivate)tabs).ActivateAsync();

        await navigator.NavigateToSettingsTab((NavigationUri)"account?action=mfa_setup");
        Assert.Same(settings, tabs.ActiveItem);
        Assert.IsType<MyAccountViewModel>(settings.ActiveItem);
        await new EventPublishingDeepLinkActionHandler(null!, navigationService, null!).Handle(new DeepLinkAction(new DeepLinkCalled(new Uri("lorberel://breachscannersettings"))));
        Assert.Same(monitor, tabs.ActiveItem);
    }

    [Fact]
    public async Task SidePanelListsRecentsAndTheShippedServersQuickConnectsAndItsPopupsListACountrysCitiesAndACategorysCountriesAndConnect()
    {
        var (fakes, bus) = (new Fakes(), new AppBus().Record<LegacyConnectionRequested>());
        var sidePanel = SidePanel(fakes, bus, new CachedServers(_serversPath));

        await ((IActivate)sidePanel).ActivateAsync();
        sidePanel.SidePanelServers.QuickConnectCommand.Execute(null);
        await sidePanel.SidePanelServers.OpenCountryPopup(sidePanel.SidePanelServers.CountriesList.First(c => c.Name == "Germany"));
        await sidePanel.SidePanelServers.OpenSpecialtyPopup(Assert.Single(sidePanel.SidePanelServers.SpecialtyList));
        var popup = Assert.IsType<CountryServerPopupViewModel>(fakes.Shown[0]);
        popup.ConnectCommand.Execute(popup.CountriesList[1]);

        Assert.True(File.Exists(_serversPath));
        Assert.Equal("Germany", sidePanel.SidePanelServers.DisplayServerName);
        Assert.Equal(3, sidePanel.SidePanelServers.CountriesList.Count);
        Assert.Equal(new[] { "Germany", "Berlin", "Frankfurt" }, popup.CountriesList.Select(item => item.Name));
        var specialty = Assert.IsType<SpecialtyServerPopupViewModel>(fakes.Shown[1]);
        Assert.Equal(new[] { "Germany", "Netherlands" }, specialty.PopupGroups.Select(item => item.Name));
        var requests = bus.Cast<LegacyConnectionRequested>().Select(r => r.Parameters).ToList();
        Assert.Equal(new[] { ConnectionType.QuickConnect, ConnectionType.City }, requests.Select(r => r.ConnectionType));
        Assert.Equal(11, requests[1].Query.CityId);
    }

    [Fact]
    public void SearchListsCountriesThenCitiesThenServers()
    {
        var servers = new CachedServers(_serversPath);
        var searchBar = new SearchBarViewModel(new SearchResultsViewModel(servers, servers, new AppBus().Events));

        searchBar.SearchText = "ER";

        Assert.Equal(new object[] { new ListModels.Country(1, "Germany"), new ListModels.Country(2, "Netherlands"), new ListModels.City(11, "Berlin"), new ListModels.City(21, "Amsterdam"),
            new ListModels.Server(101, "Germany #1"), new ListModels.Server(102, "Germany #2"), new ListModels.Server(201, "Netherlands #1") }, searchBar.SearchResults.ServersList);
    }

    [Fact]
    public async Task MapFindsTheCityTheConnectionWasAskedFor()
    {
        var bus = new AppBus();
        var map = new MiniMapViewModel(bus.Events, bus.Courier, new CachedServers(_serversPath));

        await bus.Publish(new LegacyConnectionRequested(new UiConnectParameters { Query = new VpnServerQuery { CityId = 21 } }));

        var location = await map.ConnectedLocation();
        Assert.Equal(("Amsterdam", 52.37), (location!.Name, location.Latitude));
    }

    [Fact]
    public async Task IpTileLooksUpTheAddressOnConnectAndShowsAFailedLookUp()
    {
        var (fakes, bus) = (new Fakes(), new AppBus());
        var tile = new IpAndIspInformationStatusViewModel(fakes, bus.Courier);

        await ((IActivate)tile).ActivateAsync();
        Assert.True(tile.IsIpLoadingFailure);

        fakes.Insights = new IpInsights { Ip = "192.0.2.7", Isp = "Example ISP" };
        await bus.Publish(new VpnConnectionStateChanged(VpnConnectionState.Connected));

        Assert.Equal(("192.0.2.7", "Example ISP", false, false), (tile.IpAddress, tile.IspName, tile.IsIpLoadingFailure, tile.IsWaitingForIpData));
    }
}
