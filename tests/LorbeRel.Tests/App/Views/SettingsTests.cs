/*
 * Checks two settings pages through the app's container, with the service proxies replaced by
 * recorders. The kill switch test stores settings, opens the section with an event, and expects
 * the item to show the stored state. Switching it off must send one update that still carries the
 * stored apps. The split tunnelling test adds an app on one item and turns the feature on in
 * another. It expects the app stored by name in the app settings and sent by path in the last
 * update.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Caliburn.Micro;
using LorbeRel.Application.ViewModels.Settings;
using LorbeRel.Application.ViewModels.Shell;
using LorbeRel.Application.ViewModels.Settings.KillSwitch;
using LorbeRel.Application.ViewModels.Settings.SplitTunneling;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Interfaces.Settings;
using LorbeRel.Core.Messages.Settings;
using LorbeRel.Core.Models.Settings;
using LorbeRel.Core.SplitTunneling;
using LorbeRel.Core.Vpn;
using LorbeRel.ServiceProxy.Settings;
using LorbeRel.ServiceProxy.SplitTunneling;
using Xunit;

namespace LorbeRel.Tests.App.Views;

public class SettingsTests
{
    [Fact]
    public async Task OpeningTheKillSwitchSectionShowsItsPageWhoseItemShowsAndSetsTheServiceKillSwitchWithTheStoredApps()
    {
        var service = new RecordingSettingsProxy();
        using var container = AppContainer.Build(b => b.RegisterInstance(service).As<ISettingsProxy>());
        // Saved before anything resolves the page, so the kill switch item should start enabled,
        // with a.exe in its list.
        container.Resolve<IAppSettingsManager>().Save(s => s.KillSwitch = new() { Enabled = true, Applications = { new AppInfoProxy { Path = "a.exe" } } });
        var tabs = container.Resolve<MainScreenTabViewModel>();
        // The tabs are activated first, so the OpenSettings event reaches a conductor that is
        // already active and can change its active tab.
        await ((IActivate)tabs).ActivateAsync();

        await container.Resolve<IEventFacade>().PublishAsync(new OpenSettings(SettingType.SECTION_KILLSWITCH, "killswitchsettings"));
        var page = Assert.IsType<SettingsViewModel>(Assert.IsType<SettingsTabViewModel>(tabs.ActiveItem).ActiveItem);
        var killSwitch = Assert.IsType<AppKillSwitchSettingsViewModel>(Assert.Single(page.Items));
        Assert.True(killSwitch.IsEnabled);
        // Only the property is set, with no save call, yet exactly one update is expected to reach
        // the service.
        killSwitch.IsEnabled = false;

        Assert.Equal("ks", page.DisplayName);
        var sent = Assert.Single(service.KillSwitch);
        Assert.False(sent.Enabled);
        Assert.Equal("a.exe", Assert.Single(sent.Applications).Path);
    }

    [Fact]
    public void AnAppAddedToSplitTunnellingIsStoredAndSentWithTheToggle()
    {
        var service = new RecordingSplitTunnelingProxy();
        using var container = AppContainer.Build(b => b.RegisterInstance(service).As<ISplitTunnelingProxy>());
        // The page is found by its display name among the tab's items, without activating the tab.
        var page = container.Resolve<SettingsTabViewModel>().Items.OfType<SettingsViewModel>().Single(p => p.DisplayName == "split_tunneling");

        var apps = page.Items.OfType<SelectedAppsViewModel>().Single();
        apps.NewAppPath = "/apps/browser.exe";
        // The stored name is expected without folder and extension: browser, from
        // /apps/browser.exe. The service must receive the full path.
        apps.AddApp();
        page.Items.OfType<SplitTunnelingViewModel>().Single().IsEnabled = true;

        Assert.Equal("browser", Assert.Single(container.Resolve<IAppSettingsManager>().Get().SplitTunneling.Apps).Name);
        // The test reads Last, so earlier updates may have been sent; only the final one must
        // carry both the toggle and the app.
        Assert.True(service.Sent.Last().SplitTunnelingEnabled);
        Assert.Equal("/apps/browser.exe", Assert.Single(service.Sent.Last().Apps).Path);
    }

    private class RecordingSplitTunnelingProxy : ISplitTunnelingProxy
    {
        /// <summary>
        /// Every update is kept in the order sent, so tests can check the count or the latest one.
        /// </summary>
        public List<SplitTunnelingSettingsProxy> Sent { get; } = new();
        public Task SetSplitTunnelingSettings(SplitTunnelingSettingsProxy settings) { Sent.Add(settings); return Task.CompletedTask; }
        /// <summary>
        /// Reports split tunnelling as available on every query.
        /// </summary>
        public Task<SplitTunnelingStatus> GetSplitTunnelingStatus() => Task.FromResult(SplitTunnelingStatus.Available);
    }

    private class RecordingSettingsProxy : ISettingsProxy
    {
        /// <summary>
        /// Only kill switch updates are recorded; each other call completes and leaves nothing to
        /// check.
        /// </summary>
        public List<KillSwitchSettingsProxy> KillSwitch { get; } = new();
        public Task SetKillSwitch(KillSwitchSettingsProxy settings) { KillSwitch.Add(settings); return Task.CompletedTask; }
        public Task PauseKillSwitch() => Task.CompletedTask;
        public Task UnpauseKillSwitch() => Task.CompletedTask;
        public Task SetDeviceId(string deviceId) => Task.CompletedTask;
        public Task SetInternetKillSwitch(InternetKillSwitchSettingsProxy settings) => Task.CompletedTask;
        public Task SetLocalNetworkBlock(bool enable) => Task.CompletedTask;
        public Task SetVpnTechnology(VpnTechnology vpnTechnology) => Task.CompletedTask;
        public Task SetCanSendAnonymousData(bool canSendAnonymousData) => Task.CompletedTask;
        public Task PauseInternetKillSwitch() => Task.CompletedTask;
        public Task UnpauseInternetKillSwitch() => Task.CompletedTask;
        public Task SetUpdateChannel(string updateChannel) => Task.CompletedTask;
    }
}
