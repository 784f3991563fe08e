using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Autofac;
using Autofac.Core;
using Autofac.Core.Registration;
using Autofac.Extensions.DependencyInjection;
using BrareVan.Communication.InProcess;
using BrareVan.DalroFen.AutoFacRegister;
using BrareVan.LibMoose.BridaLia.ServiceCollection;
using BrareVan.LorbeRel.AbTesting.Extensions;
using BrareVan.LorbeRel.BrazeNotifications.Configuration;
using BrareVan.LorbeRel.Connection.TimeToConnect.Reporting;
using BrareVan.LorbeRel.DarkWebMonitor.Configuration;
using BrareVan.LorbeRel.DarkWebMonitor.Extensions;
using BrareVan.LorbeRel.Family.Extensions;
using BrareVan.LorbeRel.Infrastructure.Http.Extensions;
using BrareVan.LorbeRel.Infrastructure.Serialization;
using BrareVan.LorbeRel.Infrastructure.States.Processes.RegisterIoc;
using BrareVan.LorbeRel.Infrastructure.States.RegisterIoc;
using BrareVan.LorbeRel.Map;
using BrareVan.LorbeRel.Meshnet.App.Extensions;
using BrareVan.LorbeRel.Monitor.Configuration;
using BrareVan.LorbeRel.Monitor.Extensions;
using BrareVan.LorbeRel.PeriodicTasks.Extensions;
using BrareVan.LorbeRel.Products.Extensions;
using BrareVan.LorbeRel.Security.Authentication.Extensions;
using BrareVan.LorbeRel.Security.Certificates.App;
using BrareVan.LorbeRel.Security.UI.Extensions;
using BrareVan.LorbeRel.Shell.Configuration;
using BrareVan.LorbeRel.Shell.Extensions;
using BrareVan.LorbeRel.Vpn.Configuration;
using BrareVan.LorbeRel.Vpn.Notifications.Configuration;
using BrareVan.LorbeRel.Vpn.Statistics.Configuration;
using LorbeRel.Application.ViewModels.DedicatedIp;
using LorbeRel.Application.ViewModels.DedicatedServers;
using LorbeRel.Application.ViewModels.Search;
using LorbeRel.Application.ViewModels.Shell;
using LorbeRel.Configuration;
using LorbeRel.Configuration.Extensions;
using LorbeRel.Configuration.Ioc;
using LorbeRel.Configuration.Ioc.AutofacBootstrapping;
using LorbeRel.Configuration.Ioc.UI;
using LorbeRel.Configuration.Modules;
using LorbeRel.Configuration.Settings;
using LorbeRel.Infrastructure.EncryptedDns;
using LorbeRel.Core.Common;
using LorbeRel.Logging;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Module = Autofac.Module;
using BrareVan.LorbeRel.Shell.Abstractions.Dashboard.Extensions;
using BrareVan.LorbeRel.Shell.Abstractions.Main.Extensions;
using BrareVan.LorbeRel.Shell.Abstractions.Navigation.Registration;
using BrareVan.LorbeRel.Shell.Abstractions.Settings.Extensions;
using LorbeRel.Application.Common;
using LorbeRel.Application.Core.ViewModels.Shell;
using LorbeRel.Application.Core.ViewModels.SidePanel;
using LorbeRel.Application.Core.ViewModels.ThreatProtection.Pages;
using LorbeRel.Application.Core.ViewModels.UserFeedback.Form.Modal;
using LorbeRel.Application.ViewModels.BreachScanner;
using LorbeRel.Application.ViewModels.Connection.Dashboard.ViewModels;
using LorbeRel.Application.ViewModels.Dashboard;
using LorbeRel.Application.ViewModels.FileSharing;
using LorbeRel.Application.ViewModels.Map;
using LorbeRel.Application.ViewModels.Meshnet;
using LorbeRel.Application.ViewModels.Meshnet.InviteModals.AcceptInviteModal;
using LorbeRel.Application.ViewModels.Meshnet.InviteModals.InviteDeviceModal;
using LorbeRel.Application.ViewModels.Notifications;
using LorbeRel.Application.ViewModels.SecurityScore;
using LorbeRel.Application.ViewModels.Servers.Recents;
using LorbeRel.Application.ViewModels.Settings;
using LorbeRel.Application.ViewModels.Settings.Account;
using LorbeRel.Application.ViewModels.Settings.Connection;
using LorbeRel.Application.ViewModels.Settings.General;
using LorbeRel.Application.ViewModels.Settings.KillSwitch;
using LorbeRel.Application.ViewModels.Settings.SplitTunneling;
using LorbeRel.Application.ViewModels.SidePanel;
using LorbeRel.Application.ViewModels.SidePanel.Connection;
using LorbeRel.Core.Messages.FileSharing;
using LorbeRel.Core.Messages.InAppNotifications;
using LorbeRel.Core.Messages.SecurityScore;
using LorbeRel.Core.Messages.Settings;
using LorbeRel.NewViews.ToastNotifications;
using LorbeRel.Views.ToastNotificationsOld;
using MediatR;
using Microsoft.Extensions.DependencyInjection.Extensions;
using DarkWebMonitorViewModel = LorbeRel.Application.ViewModels.DarkWebMonitor.MainViewModel;

namespace LorbeRel.Tests.App;

/// <summary>
/// The app's container as AppContainerBuilder.Build makes it (its Autofac modules, its service collection's
/// registrations, the shutdown types, Populate), built from every step that loads without WPF: a module or
/// registration that names a WPF type (WPF's assemblies don't exist here) stops there; what it would have registered
/// that the tests need stands in <see cref="HeldBackByWpf"/>. Anything else that throws fails the build.
/// Use: <c>using var c = AppContainer.Build(b => b.RegisterInstance(fake).As&lt;IVpnConnectionManagerProxy&gt;(), typeof(DeepLinkHandler));</c>;
/// <c>fakes</c> registers last, so what it registers (the service's clients, the OS) replaces the app's own.
/// The event bus finds its handlers in the entry assembly, which here is the test host (the app's assembly can't be
/// scanned: some of its types name WPF): <c>handlers</c> names the app's MediatR handlers the test's job runs through.
/// The app's data folder (<see cref="ApplicationPaths.LocalAppData"/>) is a folder of the test run's, emptied for each
/// container, so each test's container starts as a new install does.
/// </summary>
internal static class AppContainer
{
    /// <summary>
    /// ApplicationPaths reads the user's local data folder once, which .NET takes from XDG_DATA_HOME here: it is set
    /// before any test runs.
    /// </summary>
    [ModuleInitializer]
    internal static void PointTheAppDataFolderAtTheTestRun()
    {
        var data = Directory.CreateTempSubdirectory().FullName;
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
        AppDomain.CurrentDomain.ProcessExit += (_, _) => Directory.Delete(data, true);
    }

    public static IContainer Build(Action<ContainerBuilder>? fakes = null, params Type[] handlers)
    {
        if (Directory.Exists(ApplicationPaths.LocalAppData))
        {
            Directory.Delete(ApplicationPaths.LocalAppData, true);
        }

        var builder = new ContainerBuilder();
        foreach (var module in new Module[]
                 {
                     new EventAggregationAutoSubscriptionModule(), new AppModule(), new ShellModule(), new InfrastructureModule(), new FeatureConfigModule(),
                     new AppCoreServicesModule(), new DarkWebMonitorModule(), new MonitorModule(), new UiModule(), new UiServicesModule(),
                     new NotificationsModule(), new TrayModule(), new AppStartupModule(), new VpnModule(), new DalroFenModule(), new VpnConnectionModule(),
                 })
        {
            builder.RegisterModule(new WithoutWpf(module));
        }

        var services = AppLogsConfigurator.CreateConfiguration();
        var configuration = new ConfigurationManager();
        configuration.AddJsonFile(Path.Combine(AppContext.BaseDirectory, "appsettings.json"), optional: true);
        foreach (var add in new Action<IServiceCollection>[]
                 {
                     s => s.AddVpnNotifications(), s => s.AddBrazeSetup(), s => s.AddBrazeNotifications(), s => s.AddSerialization(),
                     s => s.AddHttpProcessor(o => { }, d => d.Timeout = TimeSpan.FromSeconds(10)), s => s.AddShell(), s => s.AddMapView(), s => s.AddSearch(),
                     s => s.AddEventBus(b => b.UseServiceProviderFactory<CombinedServiceProviderFactory>().AddDefaultQueue(queueName: "Main", batchSize: 16)
                         .AddUiQueue(() => ShellSynchronizationContext.Current, queueName: "UI")),
                     s => s.AddDeeplinkHandlers(), s => s.AddStatisticsGroupTitle(), s => s.AddBrowser(), s => s.AddOldDashboard(), s => s.AddNotifications(), s => s.AddServers(), s => s.AddConnectionState(),
                     s => s.AddProductsModule(), s => s.AddOnboarding(), s => s.AddStatisticsModule(), s => s.AddSecurityUi(), s => s.AddAuthentication(),
                     s => s.AddSettings(), s => s.AddMeshnetApp(), s => s.AddDarkWebMonitor(), s => s.AddFeaturePages(), s => s.AddMonitor(), s => s.AddFamily(),
                     s => s.AddStateRegistry(), s => s.AddPidStateMonitoring(), s => s.AddPeriodicTasks(), s => s.ConfigureSettings(configuration),
                     s => s.AddLibmoose(configuration, o => { }), s => s.AddAbTesting(), s => s.AddCertificates(), s => s.AddTimeToConnectReporting(),
                     s => s.AddEncryptedDns(),
                     s => Private("RegisterAppModules", Type.EmptyTypes, builder, s, (Action<Exception, string>)((e, m) => throw new InvalidOperationException(m, e))),
                     s => Private("RegisterMqtt", s, configuration),
                 })
        {
            StopAtWpf(() => add(services));
        }

        HeldBackByWpf(builder, services);

        builder.RegisterType<AppServiceProvider>().As<IAppServiceProvider>().SingleInstance();
        builder.RegisterType<AppShutdownExecutor>();
        builder.RegisterType<LorbeRel.Application.AppShutdownMonitor>().SingleInstance();
        builder.Populate(services);
        builder.RegisterBuildCallback(scope => scope.Resolve<IServiceProvider>().ActivateMeshnetApp());
        builder.RegisterTypes(handlers).AsClosedTypesOf(typeof(MediatR.INotificationHandler<>));
        fakes?.Invoke(builder);
        return builder.Build();
    }

    /// <summary>
    /// What WPF keeps out of the app's container here, as far as the tests' jobs need it: each registering method named
    /// below names a WPF type (a view, a window), which fails it as a whole, so what it adds stands here as the app
    /// registers it, with object in each view's place; and the UI thread.
    /// </summary>
    private static void HeldBackByWpf(ContainerBuilder builder, IServiceCollection services)
    {
        // AddJumpList stays out: its manager makes WPF's JumpList when it is built, which every RecentsUpdated does.
        // AppModule.RegisterCore's UiDispatcher reaches the UI thread through WPF's Application.
        builder.RegisterType<UiThread>().AsImplementedInterfaces().SingleInstance();
        // AppModule.RegisterViews (the shell's and the header's views): the shell's and the dashboard's view models.
        builder.RegisterType<ShellViewModel>().As<IShellViewModel>().AsSelf().SingleInstance();
        builder.RegisterTypes(typeof(MainScreenTabViewModel), typeof(DashboardOldContainerViewModel), typeof(SidePanelViewModel), typeof(QuickConnectViewModel), typeof(SidePanelServersViewModel),
            typeof(SearchBarViewModel), typeof(SearchResultsViewModel), typeof(MiniMapViewModel), typeof(ConnectionStateContainerViewModel),
            typeof(IpAndIspInformationStatusViewModel)).SingleInstance();
        // AppModule.RegisterUiServices (the browser failure window): a start step, the toasts' notifier and the focus check.
        builder.RegisterType<DesktopNotificationHelper>().AsImplementedInterfaces().SingleInstance();
        builder.RegisterType<ToastNotifier>().As<IToastNotifier>().InstancePerLifetimeScope();
        builder.RegisterType<AppFocusInspector>().As<IAppFocusInspector>().SingleInstance();
        // AddOldDashboard, AddServers, AddConnectionState and AddNotifications (their views): the dashboard tab with its
        // tiles, and the notifications tab.
        services.AddToMainZone<object>("dashboard_old", item => item.WithViewModel<DashboardOldContainerViewModel>())
            .AddToDashboard<object, LeapRecentsViewModel>("recents").AddSingleton<LeapRecentsViewModel>()
            .AddToDashboard<object, ConnectionStateContainerViewModel>("connection")
            .AddToDashboard<object, IpAndIspInformationStatusViewModel>("ipinfoonmap")
            .AddToMainZone<object>("notifications", item => item.WithViewModel<NotificationPanelViewModel>());
        // AddSettings (each item's view): the settings tab, its account page, and the groups and items the tests open.
        services.AddToMainZone<object>("settings", item => item.WithViewModel<SettingsTabViewModel>())
            .AddSingleton<SettingsTabViewModel>().AddSingleton<MyAccountViewModel>().AddSingleton<MfaViewModel>()
            .Replace(ServiceDescriptor.Transient<INotificationHandler<OpenSettings>>(provider => provider.GetRequiredService<SettingsTabViewModel>()))
            .AddSettingsGroup("general", null).AddSettingsItem<object, StartMinimizedViewModel>("launch_minimized").AddSettingsItem<object, NotifyOnConnectionViewModel>("show_vpn_notifs")
            .AddSettingsItem<object, AppThemeViewModel>("theme").AddSettingsItem<object, DiagnosticsViewModel>("diagnostics").AddTransient<FeedbackModalViewModel>()
            .AddSettingsGroup("connection", null).AddSettingsItem<object, AutoConnectSettingViewModel>("autoconnect").AddSettingsItem<object, TrustedWifiViewModel>("trustedwifi")
            .AddSettingsItem<object, DnsSettingViewModel>("dns")
            .AddSettingsGroup("ks", null).AddSettingsItem<object, AppKillSwitchSettingsViewModel>("app_killswitch")
            .AddSettingsGroup("split_tunneling", null).AddSettingsItem<object, SplitTunnelingViewModel>("split_tunneling_toggle")
            .AddSettingsItem<object, SelectedAppsViewModel>("split_tunneling_selected_apps");
        // AddFeaturePages (the pages' views): the security pages, the meshnet window and the file transfer history.
        services.AddToMainZone<object>("threat_protection", item => item.WithViewModel<ThreatProtectionViewModel>())
            .AddToMainZone<object>("darkWebMonitor", item => item.WithViewModel<DarkWebMonitorViewModel>().WithNavigationUri("darkWebMonitor"))
            .AddToMainZone<object>("breach_scanner", item => item.WithViewModel<BreachScannerViewModel>())
            .AddToMainZone<object>("security_score", item => item.WithViewModel<SecurityScoreDashboardViewModel>())
            .AddTransientNavigationTarget<DarkWebMonitorViewModel>("darkWebMonitor")
            .AddTransient<ThreatProtectionViewModel>().AddTransient<ThreatProtectionOnboardingViewModel>().AddTransient<BreachScannerViewModel>().AddSingleton<SecurityScoreDashboardViewModel>()
            .Replace(ServiceDescriptor.Transient<INotificationHandler<DisplaySecurityScoreTabMessage>>(provider => provider.GetRequiredService<SecurityScoreDashboardViewModel>()))
            .AddSingleton<MeshnetMainWindowContainerViewModel>().AddTransient<MeshnetInviteModalContainerViewModel>().AddTransient<MeshnetAcceptInviteModalContainerViewModel>()
            .AddSingleton<FileSharingHistoryViewModel>()
            .Replace(ServiceDescriptor.Transient<INotificationHandler<DalroFenAcceptFileTransfer>>(provider => provider.GetRequiredService<FileSharingHistoryViewModel>()))
            .Replace(ServiceDescriptor.Transient<INotificationHandler<DalroFenCancelTransfer>>(provider => provider.GetRequiredService<FileSharingHistoryViewModel>()))
            .Replace(ServiceDescriptor.Transient<INotificationHandler<FileTransferChange>>(provider => provider.GetRequiredService<FileSharingHistoryViewModel>()));
    }

    private static void Private(string method, params object[] args) =>
        typeof(AppModule).Assembly.GetType("LorbeRel.Configuration.AppContainerBuilder", true)!
            .GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, args);

    /// <summary>Runs a registering step, which stops where it names a WPF type; anything else it throws fails the build.</summary>
    private static void StopAtWpf(Action step)
    {
        try
        {
            step();
        }
        catch (Exception e) when (NamesWpf(e))
        {
        }
    }

    /// <summary>
    /// WPF's assemblies are missing (PresentationFramework, PresentationCore, System.Xaml...), or the runtime's own
    /// WindowsBase, a facade, lacks a System.Windows type WPF's holds.
    /// </summary>
    private static bool NamesWpf(Exception? e) => e != null
        && (e is FileNotFoundException { FileName: { } file } && (file.StartsWith("Presentation") || file.StartsWith("System.Xaml"))
            || e is TypeLoadException { TypeName: { } type } && type.StartsWith("System.Windows.")
            || NamesWpf(e.InnerException));

    /// <summary>WPF's UI thread: each callback runs at once.</summary>
    private sealed class UiThread : LorbeRel.Core.Interfaces.IDispatcher
    {
        public void Invoke(Action callback, int priority = 9) => callback();
        public Task<bool?> InvokeWithResponseAsync(Func<bool?> callback, int priority = 9) => Task.FromResult(callback());
        public Task<bool?> InvokeWithResponseAsync(Func<Task<bool?>> callback, int priority = 9) => callback();
        public bool? InvokeWithResponse(Func<bool?> callback, int priority = 9) => callback();
        public Task InvokeAsync(Func<Task> callback, int priority) => callback();
        public Task InvokeAsync(Func<Task> callback) => callback();
    }

    /// <summary>Runs a module's Load on the container's builder, keeping what it registered before a WPF type stopped it.</summary>
    private sealed class WithoutWpf(Module inner) : Module
    {
        private static readonly MethodInfo LoadMethod = typeof(Module).GetMethod("Load", BindingFlags.NonPublic | BindingFlags.Instance)!;
        private static readonly MethodInfo AttachMethod = typeof(Module).GetMethod("AttachToComponentRegistration", BindingFlags.NonPublic | BindingFlags.Instance)!;

        protected override void Load(ContainerBuilder builder) => StopAtWpf(() => LoadMethod.Invoke(inner, [builder]));

        protected override void AttachToComponentRegistration(IComponentRegistryBuilder registry, IComponentRegistration registration) =>
            AttachMethod.Invoke(inner, [registry, registration]);
    }
}
