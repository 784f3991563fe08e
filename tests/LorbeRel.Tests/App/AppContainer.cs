using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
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
using BrareVan.LorbeRel.Notifications.Configuration;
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
using LorbeRel.Application.Notifications;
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
using LorbeRel.Configuration.Zones;
using LorbeRel.Infrastructure.EncryptedDns;
using LorbeRel.Logging;
using LorbeRel.Shared;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Module = Autofac.Module;

namespace LorbeRel.Tests.App;

/// <summary>
/// The app's container as AppContainerBuilder.Build makes it (its Autofac modules, its service collection's
/// registrations, the shutdown types, Populate), built from every step that loads without WPF: a module or
/// registration that names a WPF type throws here and is left out from that line on (listed in Skipped).
/// Use: <c>using var c = AppContainer.Build(b => b.RegisterInstance(fake).As&lt;IVpnConnectionManagerProxy&gt;(), typeof(DeepLinkHandler));</c>;
/// <c>fakes</c> registers last, so what it registers (the service's clients, the network) replaces the app's own.
/// The event bus finds its handlers in the entry assembly, which here is the test host (the app's assembly can't be
/// scanned: some of its types name WPF): <c>handlers</c> names the app's MediatR handlers the test's job runs through.
/// </summary>
internal static class AppContainer
{
    public static readonly List<string> Skipped = new();

    public static IContainer Build(Action<ContainerBuilder>? fakes = null, params Type[] handlers)
    {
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
                     s => s.AddDeeplinkHandlers(), s => s.AddOldDashboard(), s => s.AddNotifications(), s => s.AddServers(), s => s.AddConnectionState(),
                     s => s.AddProductsModule(), s => s.AddOnboarding(), s => s.AddStatisticsModule(), s => s.AddSecurityUi(), s => s.AddAuthentication(),
                     s => s.AddSettings(), s => s.AddMeshnetApp(), s => s.AddDarkWebMonitor(), s => s.AddFeaturePages(), s => s.AddMonitor(), s => s.AddFamily(),
                     s => s.AddStateRegistry(), s => s.AddPidStateMonitoring(), s => s.AddPeriodicTasks(), s => s.ConfigureSettings(configuration),
                     s => s.AddLibmoose(configuration, o => { }), s => s.AddAbTesting(), s => s.AddCertificates(), s => s.AddTimeToConnectReporting(),
                     s => s.AddEncryptedDns(),
                     s => Private("RegisterAppModules", Type.EmptyTypes, builder, s, (Action<Exception, string>)((e, m) => Skipped.Add(m))),
                     s => Private("RegisterMqtt", s, configuration),
                 })
        {
            Try("services", () => add(services));
        }

        builder.RegisterType<AppServiceProvider>().As<IAppServiceProvider>().SingleInstance();
        builder.RegisterType<AppShutdownExecutor>();
        builder.RegisterType<LorbeRel.Application.AppShutdownMonitor>().SingleInstance();
        builder.Populate(services);
        builder.RegisterBuildCallback(scope => scope.Resolve<IServiceProvider>().ActivateMeshnetApp());
        builder.RegisterTypes(handlers).AsClosedTypesOf(typeof(MediatR.INotificationHandler<>));
        fakes?.Invoke(builder);
        return builder.Build();
    }

    private static void Private(string method, params object[] args) =>
        typeof(AppModule).Assembly.GetType("LorbeRel.Configuration.AppContainerBuilder", true)!
            .GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, args);

    private static void Try(string what, Action step)
    {
        try
        {
            step();
        }
        catch (Exception e)
        {
            lock (Skipped) Skipped.Add($"{what}: {(e as TargetInvocationException)?.InnerException?.Message ?? e.Message}");
        }
    }

    /// <summary>Runs a module's Load on the container's builder, keeping what it registered before a WPF type stopped it.</summary>
    private sealed class WithoutWpf(Module inner) : Module
    {
        private static readonly MethodInfo LoadMethod = typeof(Module).GetMethod("Load", BindingFlags.NonPublic | BindingFlags.Instance)!;
        private static readonly MethodInfo AttachMethod = typeof(Module).GetMethod("AttachToComponentRegistration", BindingFlags.NonPublic | BindingFlags.Instance)!;

        protected override void Load(ContainerBuilder builder) => Try(inner.GetType().Name, () => LoadMethod.Invoke(inner, [builder]));

        protected override void AttachToComponentRegistration(IComponentRegistryBuilder registry, IComponentRegistration registration) =>
            AttachMethod.Invoke(inner, [registry, registration]);
    }
}
