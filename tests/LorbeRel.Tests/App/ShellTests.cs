/*
 * Checks the shell, search, mini map and IP tile against the real app container with two
 * substitutes. Servers are cached in a servers.json under a per-test temp folder, and the IP
 * look-up's answer is set by the test. The server names and ids the asserts expect, such as
 * Germany with Berlin (11) and Netherlands with Amsterdam (21), are what CachedServers provides
 * for that path. Dispose removes the folder once the file exists.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BrareVan.LorbeRel.Network.Contracts.Insights;
using BrareVan.LorbeRel.Vpn.Contracts.Messages;
using BrareVan.LorbeRel.Vpn.Contracts.Persistence;
using Caliburn.Micro;
using LorbeRel.Application.Core.ViewModels.Shell;
using LorbeRel.Application.Core.ViewModels.Tray;
using LorbeRel.Application.Services.Servers;
using LorbeRel.Application.ViewModels.Connection.Dashboard.ViewModels;
using LorbeRel.Application.ViewModels.Dashboard;
using LorbeRel.Application.ViewModels.Map;
using LorbeRel.Application.ViewModels.Search;
using LorbeRel.Application.ViewModels.Servers.Recents;
using LorbeRel.Application.ViewModels.Shell;
using LorbeRel.Application.ViewModels.SidePanel;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Messages.Notifications;
using LorbeRel.Core.Models.Servers;
using LorbeRel.Core.Models.UiStates;
using Xunit;
using ListModels = LorbeRel.Application.ViewModels.Servers.ServerList.Models;

namespace LorbeRel.Tests.App;

public class ShellTests : IDisposable
{
    /// <summary>
    /// xUnit creates a new class instance for each test, so each test gets its own new folder name
    /// and file.
    /// </summary>
    private readonly string _serversPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "servers.json");

    public void Dispose()
    {
        // The folder to delete is taken from the file's path, and only when the file was written.
        if (File.Exists(_serversPath))
        {
            Directory.Delete(Path.GetDirectoryName(_serversPath)!, true);
        }
    }

    /// <summary>The IP look-up service.</summary>
    private sealed class IpLookUp : IIpInsightsService
    {
        /// <summary>
        /// Stays null until a test sets it. While it is null, every look-up throws
        /// TimeoutException.
        /// </summary>
        public IpInsights? Insights;

        public Task<IpInsights> GetInsights(CancellationToken cancellationToken = default) => Insights is { } i ? Task.FromResult(i) : throw new TimeoutException();
    }

    /// <summary>The app's container with the IP look-up faked and the shipped servers kept in a file of the test.</summary>
    private IContainer Build(IpLookUp? ipLookUp = null) => AppContainer.Build(b =>
    {
        // AsImplementedInterfaces puts the cached servers in place for every interface
        // CachedServers implements.
        b.RegisterInstance(new CachedServers(_serversPath)).AsImplementedInterfaces();
        // Without an argument, the look-up has no insights, so every call fails.
        b.RegisterInstance(ipLookUp ?? new IpLookUp()).As<IIpInsightsService>();
    });

    [Fact]
    public async Task ShellOpensTheDashboardTabWithSidePanelMapAndTilesAndHoldsTheTrayIcon()
    {
        using var container = Build();
        var shell = container.Resolve<ShellViewModel>();

        await ((IActivate)shell).ActivateAsync();

        // The shell's active item is the main screen tabs, and the tabs' active item is the
        // dashboard container.
        var dashboard = Assert.IsType<DashboardOldContainerViewModel>(Assert.IsType<MainScreenTabViewModel>(shell.ActiveItem).ActiveItem);
        // Both the types of the dashboard's items and their order are checked.
        Assert.Equal(new[] { typeof(SidePanelViewModel), typeof(MiniMapViewModel), typeof(LeapRecentsViewModel), typeof(ConnectionStateContainerViewModel), typeof(IpAndIspInformationStatusViewModel) },
            dashboard.Items.Select(item => item.GetType()));
        Assert.Same(container.Resolve<TrayIconViewModel>(), shell.TrayIcon);
    }

    [Fact]
    public void SearchListsCountriesThenCitiesThenServers()
    {
        using var container = Build();
        var searchBar = container.Resolve<SearchBarViewModel>();

        // "ER" matches lowercase "er" in Germany, Netherlands, Berlin and Amsterdam and in the
        // servers named after those countries, so matching ignores case.
        searchBar.SearchText = "ER";

        // Results come grouped as countries, then cities, then servers. Here each group is in id
        // order: 1, 2, then 11, 21, then 101, 102, 201.
        Assert.Equal(new object[] { new ListModels.Country(1, "Germany"), new ListModels.Country(2, "Netherlands"), new ListModels.City(11, "Berlin"), new ListModels.City(21, "Amsterdam"),
            new ListModels.Server(101, "Germany #1"), new ListModels.Server(102, "Germany #2"), new ListModels.Server(201, "Netherlands #1") }, searchBar.SearchResults.ServersList);
    }

    [Fact]
    public async Task MapFindsTheCityTheConnectionWasAskedFor()
    {
        using var container = Build();
        var map = container.Resolve<MiniMapViewModel>();

        // Only the city id 21 is set in the query. The map resolves it to Amsterdam at latitude
        // 52.37.
        await container.Resolve<IEventFacade>().PublishAsync(new LegacyConnectionRequested(new UiConnectParameters { Query = new VpnServerQuery { CityId = 21 } }));

        var location = await map.ConnectedLocation();
        Assert.Equal(("Amsterdam", 52.37), (location!.Name, location.Latitude));
    }

    [Fact]
    public async Task IpTileLooksUpTheAddressOnConnectAndShowsAFailedLookUp()
    {
        var ipLookUp = new IpLookUp();
        using var container = Build(ipLookUp);
        var tile = container.Resolve<IpAndIspInformationStatusViewModel>();

        await ((IActivate)tile).ActivateAsync();
        // With no insights set, activating the tile ends in the failure state.
        Assert.True(tile.IsIpLoadingFailure);

        ipLookUp.Insights = new IpInsights { Ip = "192.0.2.7", Isp = "Example ISP" };
        // The connected state goes out on BrareVan's in-process event facade, which is a different
        // IEventFacade from the one the other tests resolve.
        await container.Resolve<BrareVan.Communication.InProcess.IEventFacade>().PublishAsync(new VpnConnectionStateChanged(VpnConnectionState.Connected));

        // The new answer fills in the address and ISP and clears both the failure flag and the
        // waiting flag.
        Assert.Equal(("192.0.2.7", "Example ISP", false, false), (tile.IpAddress, tile.IspName, tile.IsIpLoadingFailure, tile.IsWaitingForIpData));
    }
}
