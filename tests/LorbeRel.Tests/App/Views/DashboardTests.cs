/*
 * Exercises the dashboard's side panel, country popup, search, recents tile, dark web monitor
 * pages and quick connect through the app container. One recorder replaces both the service's
 * connection manager and the window manager. The cached servers, the recent servers' settings
 * store and the monitor's file all live in a per-test temp folder, so a second Build over the same
 * folder reads what the first stored. Until polls for the recorded state before the asserts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BrareVan.Infrastructure.Settings.Configuration;
using BrareVan.LorbeRel.DarkWebMonitor.Contracts;
using Caliburn.Micro;
using LorbeRel.Application.Core.ViewModels.SidePanel;
using LorbeRel.Application.Services.Servers;
using LorbeRel.Application.Services.Vpn;
using LorbeRel.Application.ViewModels.BreachScanner;
using LorbeRel.Application.ViewModels.Search;
using LorbeRel.Application.ViewModels.Servers.Recents;
using LorbeRel.Application.ViewModels.Servers.ServerList.Search;
using LorbeRel.Application.ViewModels.SidePanel;
using LorbeRel.Core.Interfaces.Application;
using LorbeRel.Core.Interfaces.RecentsServers;
using LorbeRel.Core.Models.Application;
using LorbeRel.Core.Models.RecentsServers;
using LorbeRel.Core.Models.VpnProxy;
using LorbeRel.ServiceProxy.Vpn;
using Xunit;
using DarkWebMonitorViewModel = LorbeRel.Application.ViewModels.DarkWebMonitor.MainViewModel;

namespace LorbeRel.Tests.App.Views;

public class DashboardTests : IDisposable
{
    /// <summary>
    /// A new folder name for each test instance; Dispose deletes it only if something created it.
    /// </summary>
    private readonly string _dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

    public void Dispose()
    {
        if (Directory.Exists(_dir))
        {
            Directory.Delete(_dir, true);
        }
    }

    /// <summary>The service's connection manager and the popup's window.</summary>
    private sealed class Outside : IVpnConnectionManagerProxy, IAppWindowManager
    {
        /// <summary>
        /// Each connect records only the server's domain name, under a lock because connects may
        /// arrive from other threads.
        /// </summary>
        public List<string> Connects { get; } = new();
        public List<object> Shown { get; } = new();
        public event EventHandler<WindowShownEventArgs>? WindowShown;
        public Task Connect(VpnConnectionProxy connection) { lock (Connects) { Connects.Add(connection.DomainName); } return Task.CompletedTask; }
        public Task Disconnect() => Task.CompletedTask;
        public Task<VpnConnectionStatusProxy> GetCurrentConnection() => throw new NotSupportedException();
        public Task RegisterCallback() => Task.CompletedTask;
        public Task ShowAsync<TViewModel>(TViewModel viewModel, bool shouldShowOverlay = true) { Shown.Add(viewModel!); return Task.CompletedTask; }
        /// <summary>
        /// ShowAsync only records the view model, which is how the test finds the popup. Dialogs
        /// return null.
        /// </summary>
        public Task<bool?> ShowDialogAsync<TViewModel>(TViewModel viewModel) => Task.FromResult<bool?>(null);
    }

    /// <summary>
    /// The app's container with the service and the window faked, and the kept servers, the recents' store and the dark
    /// web monitor's file in a folder of the test.
    /// </summary>
    private (IContainer, Outside) Build()
    {
        var outside = new Outside();
        // Each call builds a new container and a new Outside over the same folder. The second call
        // in the first test is used only to read back what the first container stored.
        return (AppContainer.Build(b =>
        {
            b.RegisterInstance(new CachedServers(Path.Combine(_dir, "servers.json"))).AsImplementedInterfaces();
            // The recents live in a store keyed RecentServers, inside settings.db in the test
            // folder.
            b.RegisterInstance(new UserSettingsStore((SettingsKey)"RecentServers", Path.Combine(_dir, "settings.db")));
            b.RegisterInstance(new DarkWebMonitorService(Path.Combine(_dir, "monitor.json"))).As<IDarkWebMonitor>();
            b.RegisterInstance(outside).AsImplementedInterfaces();
        }, typeof(VpnConnectionRequestHandler)), outside);
    }

    private static async Task Until(Func<bool> condition)
    {
        // Checks up to 100 times with 20 ms pauses, about two seconds, and returns quietly if the
        // condition never holds; the asserts that follow catch that case.
        for (var i = 0; i < 100 && !condition(); i++)
        {
            await Task.Delay(20);
        }
    }

    [Fact]
    public async Task ThePopupsConnectOnceConnectedIsStoredAsARecentWhichTheSidePanelConnectsToAgain()
    {
        var (container, outside) = Build();
        var sidePanel = container.Resolve<SidePanelServersViewModel>();
        await ((IActivate)sidePanel).ActivateAsync();

        // The popup for Germany is shown through the window manager, where the test picks it up.
        await sidePanel.OpenCountryPopup(sidePanel.CountriesList.First(country => country.Name == "Germany"));
        var popup = Assert.IsType<CountryServerPopupViewModel>(Assert.Single(outside.Shown));
        // Frankfurt connects to de2.lorberel.invalid, the domain both recorded connects carry.
        popup.ConnectCommand.Execute(popup.CountriesList.First(city => city.Name == "Frankfurt"));
        await Until(() => outside.Connects.Count == 1);
        ((IVpnEventsCallback)container.Resolve<VpnConnectionStateService>()).OnStateChanged(new VpnStateChangedArgsProxy(VpnStateProxy.Connected, null, TimeSpan.Zero, null));
        await Until(() => container.Resolve<IRecentsManager>().GetRecents().Result.Any());

        // A second container over the same folder reads the recent back from settings.db as a City
        // named Frankfurt.
        var (stored, _) = Build();
        var recent = Assert.Single(await stored.Resolve<IRecentsManager>().GetRecents());
        Assert.Equal(("Frankfurt", RecentType.City), (recent.Name, recent.Type));
        // The side panel's list fills in later, so the test waits for its single entry. Connecting
        // to that entry goes to the same server again.
        await Until(() => sidePanel.ServersList.Any());
        await sidePanel.ConnectRecent(Assert.Single(sidePanel.ServersList));
        await Until(() => outside.Connects.Count == 2);
        Assert.Equal(new[] { "de2.lorberel.invalid", "de2.lorberel.invalid" }, outside.Connects);
    }

    [Fact]
    public async Task ASearchResultAndARecentOfTheTileConnectToTheirServers()
    {
        var (container, outside) = Build();
        // Writes a Netherlands country recent with CountryId 2 straight into the RecentServers
        // section, before the tile is activated.
        container.Resolve<UserSettingsStore>().WriteSection("RecentServers", new RecentServersConfig
        {
            Recents = { new Recent { Name = "Netherlands", Type = RecentType.Country, UiConnectParameters = new() { Query = new() { CountryId = 2 } } } }
        });
        var search = container.Resolve<SearchResultsViewModel>();
        var tile = container.Resolve<LeapRecentsViewModel>();

        // Searching "berlin" yields a single entry, which connects to de1; the country recent for
        // id 2 connects to nl1.
        await search.Search("berlin");
        await search.Connect(Assert.Single(search.ServersList));
        await ((IActivate)tile).ActivateAsync();
        await tile.Connect(Assert.Single(tile.Recents));
        await Until(() => outside.Connects.Count == 2);

        // The connects are recorded in call order: the search result first, then the tile's
        // recent.
        Assert.Equal(new[] { "de1.lorberel.invalid", "nl1.lorberel.invalid" }, outside.Connects);
    }

    [Fact]
    public async Task TheMonitorsFileShowsTheLeaksOfItsMonitoredAddressesOnThePages()
    {
        Directory.CreateDirectory(_dir);
        await File.WriteAllTextAsync(Path.Combine(_dir, "monitor.json"), """
            { "MonitoredAddresses": ["user@example.com"],
              "Leaks": [ { "Address": "user@example.com", "Description": "example.com 2024: password" },
                         { "Address": "other@example.com", "Description": "not monitored" } ] }
            """);
        var (container, _) = Build();
        var page = container.Resolve<DarkWebMonitorViewModel>();
        var scanner = container.Resolve<BreachScannerViewModel>();

        await ((IActivate)page).ActivateAsync();
        await ((IActivate)scanner).ActivateAsync();

        Assert.Equal("example.com 2024: password", Assert.Single(page.Leaks).Description);
        Assert.Equal("example.com 2024: password", Assert.Single(scanner.BreachScannerTabViewModel.Breaches).Description);
    }

    [Fact]
    public async Task TheSidePanelsQuickConnectConnectsToTheFastestServer()
    {
        var (container, outside) = Build();

        // Nothing is awaited on QuickConnect, so Until waits for the connect. The fastest server
        // here is de1.lorberel.invalid.
        container.Resolve<SidePanelViewModel>().ConnectToFastestServer.QuickConnect();
        await Until(() => outside.Connects.Count == 1);

        Assert.Equal(new[] { "de1.lorberel.invalid" }, outside.Connects);
    }
}
