using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BrareVan.Infrastructure.Settings.Configuration;
using BrareVan.Infrastructure.Settings.Sqlite.Migrations;
using BrareVan.LorbeRel.Infrastructure.UI.Abstractions.Themes;
using LorbeRel.Application.ViewModels.Settings.Connection;
using LorbeRel.Application.ViewModels.Settings;
using LorbeRel.Application.ViewModels.Settings.General;
using LorbeRel.Configuration.Settings.Migration;
using LorbeRel.Core.Contracts.Interfaces.Startup;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Interfaces.Settings;
using LorbeRel.Core.Messages.MFA;
using LorbeRel.Core.Messages.Tray;
using LorbeRel.Launch.Handlers;
using LorbeRel.Infrastructure.Settings;
using Caliburn.Micro;
using LorbeRel.Application.Services.InAppNotifications;
using LorbeRel.Application.ViewModels.LeapOnboarding;
using LorbeRel.Application.ViewModels.Notifications;
using LorbeRel.Core.Interfaces.Application;
using LorbeRel.Core.Models.Application;
using LorbeRel.Core.Models.InAppNotifications;
using LorbeRel.Core.Models.Notifications.Other;
using LorbeRel.Launch;
using LorbeRel.Launch.StartupArguments;
using Melranex.UI.Controls.Theming;
using Xunit;

namespace LorbeRel.Tests.App;

internal sealed class Windows : IAppWindowManager, IWindowManager
{
    public List<object> Shown { get; } = new();
    public event EventHandler<WindowShownEventArgs>? WindowShown;
    public Task ShowAsync<TViewModel>(TViewModel viewModel, bool shouldShowOverlay = true) => ShowWindowAsync(viewModel!);
    public Task<bool?> ShowDialogAsync<TViewModel>(TViewModel viewModel) { Shown.Add(viewModel!); return Task.FromResult<bool?>(true); }
    public Task<bool?> ShowDialogAsync(object rootModel, object? context = null, IDictionary<string, object>? settings = null) => ShowDialogAsync(rootModel);
    public Task ShowWindowAsync(object rootModel, object? context = null, IDictionary<string, object>? settings = null) { Shown.Add(rootModel); return Task.CompletedTask; }
}

public class SettingsTests
{
    [Fact]
    public void SettingsItemsStoreWhatTheUserSetsInTheAppSettings()
    {
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        var settings = new AppSettingsManager(path);
        settings.Save(s => s.IsAutoConnectSuspended = true);

        new StartMinimizedViewModel(settings).IsEnabled = true;
        new AutoConnectSettingViewModel(settings).IsEnabled = true;
        new NotifyOnConnectionViewModel(settings).IsEnabled = false;
        new AppThemeViewModel(settings).Theme = Theme.Dark;
        ThemeChangedListener.CurrentTheme = Theme.Light;
        var appliedAtStart = new AppThemeViewModel(settings).Theme;
        ThemeChangedListener.CurrentTheme = Theme.Light;
        new TrustedWifiViewModel(settings).AddNetwork("home");
        var dns = new DnsSettingViewModel(settings);
        Assert.False(dns.AddAddress("not an address"));
        Assert.True(dns.AddAddress("1.1.1.1"));

        var stored = new AppSettingsManager(path).Get();
        File.Delete(path);
        Assert.True(stored.StartMinimized);
        Assert.True(stored.AutoConnect);
        Assert.False(stored.IsAutoConnectSuspended);
        Assert.False(stored.NotifyOnConnection);
        Assert.Equal("Dark", stored.AppTheme);
        Assert.Equal(Theme.Dark, appliedAtStart);
        Assert.Equal(new[] { "home" }, stored.TrustedNetworks);
        Assert.Equal(new[] { "1.1.1.1" }, stored.CustomDns);
    }

    [Fact]
    public async Task PreviewedNotificationsAreKeptOncePerIdAndTheNotificationsTabListsThemNewestFirst()
    {
        var service = new InAppNotificationService();
        var panel = new NotificationPanelViewModel(service, null!, null!);
        await service.Handle(new InAppNotificationPreviewRequestedMessage(new InAppNotificationData { MessageId = "a", Created = DateTime.Today }), default);
        await service.Handle(new InAppNotificationPreviewRequestedMessage(new InAppNotificationData { MessageId = "b", Created = DateTime.Now }), default);
        await service.Handle(new InAppNotificationPreviewRequestedMessage(new InAppNotificationData { MessageId = "a", Created = DateTime.Today }), default);

        var mainScreen = new Conductor<object>.Collection.OneActive();
        mainScreen.Items.AddRange(new object[] { new Screen(), panel });
        await ((IActivate)mainScreen).ActivateAsync();

        await panel.Handle(new LorbeRel.Core.Messages.Header.OpenInAppNotificationPopup(), default);

        Assert.Same(panel, mainScreen.ActiveItem);
        Assert.Equal(new[] { "b", "a" }, panel.NotificationsList.Select(n => n.MessageId));
    }

    [Fact]
    public async Task ANewUserGoesThroughOnboardingOnceUnlessTheLaunchSkipsIt()
    {
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        var settings = new AppSettingsManager(path);
        var windows = new Windows();
        var starter = new OnboardingStarter(settings, windows, () => new MainViewModel());
        var skip = new StartupArgumentsManager(new StartupArgsParser());
        skip.Initialize(new[] { "LorbeRel.exe", "--skip-onboarding" });
        var plain = new StartupArgumentsManager(new StartupArgsParser());
        plain.Initialize(new[] { "LorbeRel.exe" });

        await starter.OnInvoke(skip);
        await starter.OnInvoke(plain);
        await starter.OnInvoke(plain);
        File.Delete(path);

        Assert.IsType<MainViewModel>(Assert.Single(windows.Shown));
    }

    [Fact]
    public async Task LaunchMinimisedMovedFromTheLegacySettingsIsWhatThePageShowsAndTheStartReads()
    {
        var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, "legacy.json"), """{ "SettingsDto": { "StartMinimized": true } }""");
        // The "local" store with its legacy migration as ConfigureSettings registers it, and the app settings, in the test's folder.
        var local = new UserSettingsStore((SettingsKey)"local", Path.Combine(dir, "settings.db"));
        local.Migrations.Add(new SettingsMigration(Guid.NewGuid()).FromJson(Path.Combine(dir, "legacy.json")).FromSection("SettingsDto")
            .AddKeyMapper<GeneralAppSettingsMapper>());
        var settings = new AppSettingsManager(Path.Combine(dir, "settings.json"), local);
        using var container = AppContainer.Build(b =>
        {
            b.RegisterInstance(local);
            b.RegisterInstance(settings).As<IAppSettingsManager>();
        });
        var shown = new List<ShowShell>();
        container.Resolve<IEventFacade>().Subscribe<ShowShell>((e, _) => { shown.Add(e); return Task.CompletedTask; });
        var launch = container.Resolve<IStartupArgumentsAccessor>();
        launch.Initialize(new[] { "LorbeRel.exe" });
        var start = container.Resolve<IEnumerable<IOnInvokeWithArgs>>().OfType<MainWindowRequestHandler>().Single();
        var page = container.Resolve<StartMinimizedViewModel>();

        Assert.True(page.IsEnabled);
        await start.OnInvoke(launch);
        await start.OnInvoke(launch);
        Assert.Single(shown);
        page.IsEnabled = false;
        Assert.False(new AppSettingsManager(Path.Combine(dir, "settings.json"), local).Get().StartMinimized);
        Directory.Delete(dir, true);
    }
}
