/*
 * Drives the settings pages, the notification previews, the onboarding start and the
 * start-minimised migration through the real app container. A shared fake window manager records
 * each view model it is asked to show instead of opening windows, and the onboarding test counts
 * those. Each test builds its own container. The last test also builds a settings store in a temp
 * folder that holds a legacy JSON file, so the migration runs against that file.
 */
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
using LorbeRel.Core.Messages.Tray;
using LorbeRel.Launch.Handlers;
using Caliburn.Micro;
using LorbeRel.Application.ViewModels.LeapOnboarding;
using LorbeRel.Application.ViewModels.Notifications;
using LorbeRel.Application.ViewModels.Shell;
using LorbeRel.Core.Interfaces.Application;
using LorbeRel.Core.Models.Application;
using LorbeRel.Core.Models.InAppNotifications;
using LorbeRel.Core.Models.Notifications.Other;
using Melranex.UI.Controls.Theming;
using Xunit;

namespace LorbeRel.Tests.App;

/// <summary>
/// Records every view model handed to it. ShowAsync and the untyped dialog overload both reach
/// Shown through the other two methods, and every dialog answers true.
/// </summary>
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
        using var container = AppContainer.Build();
        var settings = container.Resolve<IAppSettingsManager>();
        // Auto-connect is stored as suspended and the theme as Dark before any page is built, so
        // the pages start from these stored values.
        settings.Save(s => { s.IsAutoConnectSuspended = true; s.AppTheme = "Dark"; });
        // The listener is set to Light first. Reading it back as Dark once the pages exist shows
        // that building them applied the stored theme.
        ThemeChangedListener.CurrentTheme = Theme.Light;
        // Flattens every item of every settings page in the settings tab, so each
        // OfType().Single() below finds the one item of its kind.
        var items = container.Resolve<SettingsTabViewModel>().Items.OfType<SettingsViewModel>().SelectMany(page => page.Items).ToList();
        var appliedAtStart = ThemeChangedListener.CurrentTheme;

        items.OfType<StartMinimizedViewModel>().Single().IsEnabled = true;
        // Enabling auto-connect also clears the suspension stored above, as the
        // IsAutoConnectSuspended assert shows.
        items.OfType<AutoConnectSettingViewModel>().Single().IsEnabled = true;
        items.OfType<NotifyOnConnectionViewModel>().Single().IsEnabled = false;
        items.OfType<AppThemeViewModel>().Single().Theme = Theme.Light;
        items.OfType<TrustedWifiViewModel>().Single().AddNetwork("home");
        var dns = items.OfType<DnsSettingViewModel>().Single();
        Assert.False(dns.AddAddress("not an address"));
        Assert.True(dns.AddAddress("1.1.1.1"));

        // Nothing is saved explicitly after the changes above, so each item's setter must have
        // written through the settings manager.
        var stored = settings.Get();
        Assert.True(stored.StartMinimized);
        Assert.True(stored.AutoConnect);
        Assert.False(stored.IsAutoConnectSuspended);
        Assert.False(stored.NotifyOnConnection);
        Assert.Equal("Light", stored.AppTheme);
        Assert.Equal(Theme.Dark, appliedAtStart);
        Assert.Equal(new[] { "home" }, stored.TrustedNetworks);
        Assert.Equal(new[] { "1.1.1.1" }, stored.CustomDns);
    }

    [Fact]
    public async Task PreviewedNotificationsAreKeptOncePerIdAndTheNotificationsTabListsThemNewestFirst()
    {
        using var container = AppContainer.Build();
        var bus = container.Resolve<IEventFacade>();
        // Message "a" is published twice with the same id and "b" once. "a" is created at midnight
        // today and "b" now, so "b" is the newer one.
        await bus.PublishAsync(new InAppNotificationPreviewRequestedMessage(new InAppNotificationData { MessageId = "a", Created = DateTime.Today }));
        await bus.PublishAsync(new InAppNotificationPreviewRequestedMessage(new InAppNotificationData { MessageId = "b", Created = DateTime.Now }));
        await bus.PublishAsync(new InAppNotificationPreviewRequestedMessage(new InAppNotificationData { MessageId = "a", Created = DateTime.Today }));
        var tabs = container.Resolve<MainScreenTabViewModel>();
        // The tabs are activated before the popup message is published.
        await ((IActivate)tabs).ActivateAsync();

        await bus.PublishAsync(new LorbeRel.Core.Messages.Header.OpenInAppNotificationPopup());

        // Opening the popup makes the notification panel the tabs' active item. Its list holds "a"
        // once and puts "b" first.
        var panel = Assert.IsType<NotificationPanelViewModel>(tabs.ActiveItem);
        Assert.Equal(new[] { "b", "a" }, panel.NotificationsList.Select(n => n.MessageId));
    }

    [Fact]
    public async Task ANewUserGoesThroughOnboardingOnceUnlessTheLaunchSkipsIt()
    {
        var windows = new Windows();
        using var container = AppContainer.Build(b => b.RegisterInstance(windows).AsImplementedInterfaces());
        // Picks OnboardingStarter out of all the launch handlers the container registers.
        var starter = container.Resolve<IEnumerable<IOnInvokeWithArgs>>().OfType<OnboardingStarter>().Single();
        var launch = container.Resolve<IStartupArgumentsAccessor>();

        // With --skip-onboarding, the first invocation shows nothing.
        launch.Initialize(new[] { "LorbeRel.exe", "--skip-onboarding" });
        await starter.OnInvoke(launch);
        Assert.Empty(windows.Shown);
        launch.Initialize(new[] { "LorbeRel.exe" });
        await starter.OnInvoke(launch);
        // The handler is invoked twice without the flag, but Shown holds a single MainViewModel,
        // so only the first of the two opened a window.
        await starter.OnInvoke(launch);

        Assert.IsType<MainViewModel>(Assert.Single(windows.Shown));
    }

    [Fact]
    public async Task LaunchMinimisedMovedFromTheLegacySettingsIsWhatThePageShowsAndTheStartReads()
    {
        var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        // The legacy JSON nests StartMinimized under SettingsDto. FromSection selects that object,
        // and GeneralAppSettingsMapper maps the key to AppSettings:StartMinimized.
        File.WriteAllText(Path.Combine(dir, "legacy.json"), """{ "SettingsDto": { "StartMinimized": true } }""");
        // The "local" store with its legacy migration as ConfigureSettings registers it, the legacy file in the test's folder
        // (the app's is in the service's data folder, which the tests can't move).
        var local = new UserSettingsStore((SettingsKey)"local", Path.Combine(dir, "settings.db"));
        local.Migrations.Add(new SettingsMigration(Guid.NewGuid()).FromJson(Path.Combine(dir, "legacy.json")).FromSection("SettingsDto")
            .AddKeyMapper<GeneralAppSettingsMapper>());
        // Registered as its own type, this store is resolved in place of the container's local
        // store.
        using var container = AppContainer.Build(b => b.RegisterInstance(local));
        var shown = new List<ShowShell>();
        // Records every ShowShell message, so the test can count how many times the start asked
        // for the shell.
        container.Resolve<IEventFacade>().Subscribe<ShowShell>((e, _) => { shown.Add(e); return Task.CompletedTask; });
        var launch = container.Resolve<IStartupArgumentsAccessor>();
        launch.Initialize(new[] { "LorbeRel.exe" });
        var start = container.Resolve<IEnumerable<IOnInvokeWithArgs>>().OfType<MainWindowRequestHandler>().Single();
        var page = container.Resolve<StartMinimizedViewModel>();

        // The page reads true, the value migrated from the legacy file, before anything else
        // writes the setting.
        Assert.True(page.IsEnabled);
        await start.OnInvoke(launch);
        await start.OnInvoke(launch);
        // The start handler runs twice, but only one ShowShell is published.
        Assert.Single(shown);
        page.IsEnabled = false;
        // Turning the page off writes through, and the settings manager reads false back.
        Assert.False(container.Resolve<IAppSettingsManager>().Get().StartMinimized);
        Directory.Delete(dir, true);
    }
}
