using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BrareVan.LorbeRel.Shell.Abstractions.Navigation;
using BrareVan.LorbeRel.Shell.Abstractions.Settings.Configuration;
using BrareVan.LorbeRel.Shell.Abstractions.Settings.Extensions;
using Caliburn.Micro;
using LorbeRel.Application.ViewModels.Settings;
using LorbeRel.Application.ViewModels.Settings.Account;
using LorbeRel.Application.ViewModels.Settings.KillSwitch;
using LorbeRel.Core.Messages.Settings;
using LorbeRel.Core.Models.Settings;
using LorbeRel.Core.Vpn;
using LorbeRel.ServiceProxy.Settings;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace LorbeRel.Tests.App.Views;

public class SettingsTests
{
    [Fact]
    public async Task OpeningTheKillSwitchSectionShowsItsPageWhoseItemSetsTheServiceKillSwitch()
    {
        var service = new RecordingSettingsProxy();
        var provider = new ServiceCollection()
            .AddSingleton<ISettingsProxy>(service)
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
        killSwitch.IsEnabled = true;

        Assert.Equal(new[] { "ks", "general" }, tab.Items.OfType<SettingsViewModel>().Select(p => p.DisplayName));
        Assert.Equal("ks", page.DisplayName);
        Assert.Same(tab, mainScreen.ActiveItem);
        Assert.True(Assert.Single(service.KillSwitch).Enabled);

        await tab.Handle(new OpenSettings(SettingType.Mfa, "mfa_finished"), default);
        Assert.IsType<MyAccountViewModel>(tab.ActiveItem);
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
