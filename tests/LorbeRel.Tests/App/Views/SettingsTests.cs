using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using BrareVan.LorbeRel.Shell.Abstractions.Navigation;
using BrareVan.LorbeRel.Shell.Abstractions.Settings.Configuration;
using BrareVan.LorbeRel.Shell.Abstractions.Settings.Extensions;
using Caliburn.Micro;
using LorbeRel.Application.ViewModels.Settings;
using LorbeRel.Application.ViewModels.Settings.Account;
using LorbeRel.Application.ViewModels.Settings.KillSwitch;
using LorbeRel.Application.ViewModels.Settings.SplitTunneling;
using LorbeRel.Core.Interfaces.Settings;
using LorbeRel.Core.Messages.Settings;
using LorbeRel.Core.Models.Settings;
using LorbeRel.Core.SplitTunneling;
using LorbeRel.Core.Vpn;
using LorbeRel.Infrastructure.Settings;
using LorbeRel.ServiceProxy.Settings;
using LorbeRel.ServiceProxy.SplitTunneling;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace LorbeRel.Tests.App.Views;

public class SettingsTests
{
    private static AppSettingsManager Stored(Action<SettingsDto> change)
    {
        var settings = new AppSettingsManager(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json"));
        settings.Save(change);
        return settings;
    }

    [Fact]
    public async Task OpeningTheKillSwitchSectionShowsItsPageWhoseItemShowsAndSetsTheServiceKillSwitchWithTheStoredApps()
    {
        var service = new RecordingSettingsProxy();
        var provider = new ServiceCollection()
            .AddSingleton<ISettingsProxy>(service)
            .AddSingleton<IAppSettingsManager>(Stored(s => s.KillSwitch = new() { Enabled = true, Applications = { new AppInfoProxy { Path = "a.exe" } } }))
            .AddSettingsGroup("ks", group => group.WithAutomationId("KillSwitchSettings"))
            .AddSettingsItem<object, AppKillSwitchSettingsViewModel>("app_killswitch")
            .AddSettingsGroup("general", group => group.WithAutomationId("GeneralSettings"))
            .BuildServiceProvider();

        var tab = new SettingsTabViewModel(provider.GetServices<SettingsGroupRegistration>(), provider, new MyAccountViewModel(new MfaViewModel(new AppBus().Events)), new Navigator());
        var mainScreen = new Conductor<object>.Collection.OneActive();
        mainScreen.Items.AddRange(new object[] { new Screen(), tab });
        await tab.Handle(new OpenSettings(SettingType.SECTION_KILLSWITCH, "killswitchsettings"), default);
        var page = Assert.IsType<SettingsViewModel>(tab.ActiveItem);
        var killSwitch = Assert.IsType<AppKillSwitchSettingsViewModel>(Assert.Single(page.Items));
        Assert.True(killSwitch.IsEnabled);
        killSwitch.IsEnabled = false;

        Assert.Equal(new[] { "ks", "general" }, tab.Items.OfType<SettingsViewModel>().Select(p => p.DisplayName));
        Assert.Equal("ks", page.DisplayName);
        Assert.Same(tab, mainScreen.ActiveItem);
        var sent = Assert.Single(service.KillSwitch);
        Assert.False(sent.Enabled);
        Assert.Equal("a.exe", Assert.Single(sent.Applications).Path);

        await tab.Handle(new OpenSettings(SettingType.Mfa, "mfa_finished"), default);
        Assert.IsType<MyAccountViewModel>(tab.ActiveItem);
    }

    [Fact]
    public void AnAppAddedToSplitTunnellingIsStoredAndSentWithTheToggle()
    {
        var service = new RecordingSplitTunnelingProxy();
        var settings = Stored(_ => { });
        var provider = new ServiceCollection()
            .AddSingleton<ISplitTunnelingProxy>(service)
            .AddSingleton<IAppSettingsManager>(settings)
            .AddSettingsGroup("split_tunneling", group => group.WithAutomationId("SplitTunnelingSettings"))
            .AddSettingsItem<object, SplitTunnelingViewModel>("split_tunneling_toggle")
            .AddSettingsItem<object, SelectedAppsViewModel>("split_tunneling_selected_apps")
            .BuildServiceProvider();
        var page = new SettingsViewModel(provider.GetRequiredService<SettingsGroupRegistration>(), provider);

        var apps = page.Items.OfType<SelectedAppsViewModel>().Single();
        apps.NewAppPath = "/apps/browser.exe";
        apps.AddApp();
        page.Items.OfType<SplitTunnelingViewModel>().Single().IsEnabled = true;

        Assert.Equal("browser", Assert.Single(settings.Get().SplitTunneling.Apps).Name);
        Assert.True(service.Sent.Last().SplitTunnelingEnabled);
        Assert.Equal("/apps/browser.exe", Assert.Single(service.Sent.Last().Apps).Path);
    }

    private class RecordingSplitTunnelingProxy : ISplitTunnelingProxy
    {
        public List<SplitTunnelingSettingsProxy> Sent { get; } = new();
        public Task SetSplitTunnelingSettings(SplitTunnelingSettingsProxy settings) { Sent.Add(settings); return Task.CompletedTask; }
        public Task<SplitTunnelingStatus> GetSplitTunnelingStatus() => Task.FromResult(SplitTunnelingStatus.Available);
    }

    private class RecordingSettingsProxy : ISettingsProxy
    {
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
