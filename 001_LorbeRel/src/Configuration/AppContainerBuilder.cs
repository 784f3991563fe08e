/*
 * Builds the application's Autofac container from three sources: a fixed list of Autofac modules,
 * plugin module types instantiated by reflection, and a large set of IServiceCollection
 * registrations that Populate copies into the builder. Every helper that adds to the service
 * collection must run before Populate, because registrations added to the collection after that
 * call do not reach the container. Each plugin module gets its own ModuleConfigurationBuilder,
 * registered as a singleton instance; the event bus's CombinedServiceProviderFactory receives all
 * of them as an enumerable. After the container is built, a build callback activates the Meshnet
 * app, and debug or QA builds attach a resolution tracer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Autofac;
using Autofac.Builder;
using Autofac.Diagnostics;
using Autofac.Extensions.DependencyInjection;
using BrareVan.Communication.InProcess;
using BrareVan.LibMoose.BridaLia.ServiceCollection;
using BrareVan.DalroFen.AutoFacRegister;
using BrareVan.LorbeRel.AbTesting.Extensions;
using BrareVan.LorbeRel.BrazeNotifications.Configuration;
using BrareVan.LorbeRel.Connection.TimeToConnect.Reporting;
using BrareVan.LorbeRel.DarkWebMonitor.Configuration;
using BrareVan.LorbeRel.DarkWebMonitor.Extensions;
using BrareVan.LorbeRel.Family.Extensions;
using BrareVan.LorbeRel.Infrastructure.Dns;
using BrareVan.LorbeRel.Infrastructure.Http;
using BrareVan.LorbeRel.Infrastructure.Http.Configuration;
using BrareVan.LorbeRel.Infrastructure.Http.Extensions;
using BrareVan.LorbeRel.Infrastructure.Serialization;
using BrareVan.LorbeRel.Infrastructure.States.Processes.RegisterIoc;
using BrareVan.LorbeRel.Infrastructure.States.RegisterIoc;
using BrareVan.LorbeRel.Infrastructure.UI.Abstractions;
using BrareVan.LorbeRel.Map;
using BrareVan.LorbeRel.Meshnet.App.Extensions;
using BrareVan.LorbeRel.Monitor.Extensions;
using BrareVan.LorbeRel.Monitor.Configuration;
using BrareVan.LorbeRel.Mqtt.Contracts;
using BrareVan.LorbeRel.Mqtt.Extensions;
using BrareVan.LorbeRel.Notifications.Configuration;
using BrareVan.LorbeRel.PeriodicTasks.Extensions;
using BrareVan.LorbeRel.Products.Extensions;
using BrareVan.LorbeRel.Security.Authentication.Extensions;
using BrareVan.LorbeRel.Security.Certificates.App;
using BrareVan.LorbeRel.Security.Mqtt;
using BrareVan.LorbeRel.Security.UI.Extensions;
using BrareVan.LorbeRel.Shell.Abstractions;
using BrareVan.LorbeRel.Shell.Configuration;
using BrareVan.LorbeRel.Shell.Extensions;
using BrareVan.LorbeRel.Vpn.Configuration;
using BrareVan.LorbeRel.Vpn.Mqtt;
using BrareVan.LorbeRel.Vpn.Notifications.Configuration;
using BrareVan.LorbeRel.Vpn.Statistics.Configuration;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using LorbeRel.Application.Notifications;
using LorbeRel.Application.ViewModels.DedicatedIp;
using LorbeRel.Application.ViewModels.DedicatedServers;
using LorbeRel.Application.ViewModels.Search;
using LorbeRel.Application.ViewModels.Shell;
using LorbeRel.Configuration.Extensions;
using LorbeRel.Configuration.Ioc;
using LorbeRel.Configuration.Ioc.AutofacBootstrapping;
using LorbeRel.Configuration.Ioc.UI;
using LorbeRel.Configuration.Modules;
using LorbeRel.Configuration.Settings;
using LorbeRel.Configuration.Zones;
using LorbeRel.Infrastructure.EncryptedDns;
using LorbeRel.Modules.Initializing;
using LorbeRel.Resources;
using LorbeRel.Shared;
using LorbeRel.Shared.Extensions.Autofac;

namespace LorbeRel.Configuration;

internal static class AppContainerBuilder
{
    /// <summary>
    /// Returns the built container wrapped in MelranexContainer. A module type that fails to
    /// instantiate or configure is passed to errorLogger with a message naming the type, and the
    /// build carries on without it.
    /// </summary>
    public static MelranexContainer Build(IEnumerable<Type> modules, IServiceCollection serviceCollection, IConfigurationManager configurationManager, Action<Exception, string> errorLogger)
    {
        var builder = new ContainerBuilder();

        // Autofac modules are registered first, then plugin modules, then the service-collection
        // registrations. The three service-collection steps only fill the collection; the builder
        // sees their entries when Populate runs.
        RegisterShellModules(builder);
        RegisterAppModules(modules, builder, serviceCollection, errorLogger);
        RegisterServices(serviceCollection, configurationManager);
        RegisterMqtt(serviceCollection, configurationManager);

        builder.RegisterType<AppServiceProvider>()
            .As<IAppServiceProvider>()
            .SingleInstance();

        builder.RegisterType<AppShutdownExecutor>();
        builder.RegisterType<Application.AppShutdownMonitor>().SingleInstance();
        // Copies every registration in serviceCollection into the Autofac builder, including those
        // added by RegisterAppModules, RegisterServices and RegisterMqtt above.
        builder.Populate(serviceCollection);

        // Runs once, after Build has produced the container, so ActivateMeshnetApp can resolve any
        // service registered above.
        builder.RegisterBuildCallback(scope =>
        {
            // Initialize Meshnet application
            scope.Resolve<IServiceProvider>().ActivateMeshnetApp();
        });

        var container = builder.Build();
        // Because SubscribeTracer is marked Conditional, this call is removed from builds that
        // define neither DEBUG nor QA.
        SubscribeTracer(container);
        return new MelranexContainer(container);
    }

    private static void RegisterServices(IServiceCollection serviceCollection, IConfigurationManager configurationManager)
    {
#pragma warning disable IDE0005
        // The event bus uses CombinedServiceProviderFactory, so handlers are resolved from the
        // main provider and from every plugin module's provider. It has a default queue named
        // "Main" with a batch size of 16 and a "UI" queue whose context comes from
        // ShellSynchronizationContext.Current. The second argument to AddHttpProcessor sets a DNS
        // timeout of 10 seconds.
        serviceCollection
            .AddVpnNotifications()
            .AddBrazeSetup()
            .AddBrazeNotifications()
            .AddSerialization()
            .AddHttpProcessor(options =>
            {
                // These two header values are the app names that the HTTP processor is given for
                // its outgoing request headers.
                options.Header.MelranexAgentAppName = "LorbeRel App";
                options.Header.UserAgentAppName = "MelranexApp";
            },
            dnsConfig => dnsConfig.Timeout = TimeSpan.FromSeconds(10))
            .AddShell()
            .AddMapView()
            .AddSearch()
            .AddEventBus((builder) => builder
                .UseServiceProviderFactory<CombinedServiceProviderFactory>()
                .AddDefaultQueue(queueName: "Main", batchSize: 16)
                .AddUiQueue(() => ShellSynchronizationContext.Current, queueName: "UI"))
            .AddDeeplinkHandlers()
            .AddStatisticsGroupTitle()
            .AddBrowser()
            .AddJumpList()
            .AddOldDashboard()
            .AddNotifications()
            .AddServers()
            .AddConnectionState()
            .AddProductsModule()
            .AddOnboarding()
            .AddStatisticsModule()
            .AddSecurityUi()
            .AddAuthentication()
            .AddSettings()
            .AddMeshnetApp()
            .AddDarkWebMonitor()
            .AddFeaturePages()
            .AddMonitor()
            .AddFamily()
            .AddStateRegistry()
            .AddPidStateMonitoring()
            .AddPeriodicTasks()
            .ConfigureSettings(configurationManager)
            .AddLibmoose(configurationManager, options =>
            {
                // Context path patterns and the debug namespace pair are handed to the Libmoose
                // options; ConfigureSettings and AddLibmoose both read from configurationManager.
                options.DeveloperContextPaths = ["application.*", "device.*", "user.bridalia.*"];
                options.DebugEventsNameSpaces = [("namespace", "lorberel-windows")];
            })
            .AddAbTesting()
            .AddCertificates()
            .AddTimeToConnectReporting()
            .AddEncryptedDns();
#pragma warning restore IDE0005
    }

    /// <summary>
    /// Each type is created with its parameterless constructor. If creation or Configure throws,
    /// the error is logged under that type's Name and the loop moves on, so one bad module does not
    /// stop the others.
    /// </summary>
    private static void RegisterAppModules(IEnumerable<Type> modules, ContainerBuilder builder, IServiceCollection serviceCollection, Action<Exception, string> errorLogger)
    {
        foreach (var module in modules)
        {
            try
            {
                // A type that is created without error but does not implement IModule is skipped,
                // and nothing is logged for it.
                if (Activator.CreateInstance(module) is not IModule instance)
                {
                    continue;
                }

                // Configure adds the module's services through a builder that holds the module
                // instance and the shared serviceCollection.
                var serviceConfiguration = new ModuleConfigurationBuilder(instance, serviceCollection);
                serviceConfiguration.Configure();
                // Each ModuleConfigurationBuilder is registered as a separate instance, so
                // resolving IEnumerable<ModuleConfigurationBuilder> returns one entry per module
                // that configured without error.
                builder.RegisterInstance(serviceConfiguration).SingleInstance();
            }
            catch (Exception ex)
            {
                errorLogger(ex, $"An error occured while registering module {module.Name}");
            }
        }

        // These singletons are added once, after the loop, whatever number of modules loaded.
        serviceCollection.AddSingleton<IViewRegistrationResolver, ViewRegistrationResolver>();
        serviceCollection.AddSingleton<ModuleInitializer>();
    }

    private static void RegisterMqtt(IServiceCollection serviceCollection, IConfigurationManager configurationManager)
    {
        // Registers a singleton NotificationTagAdapter as IMqttSubscriptionTagProvider, MQTT from
        // configuration, certificate validation through CertificateValidatorAdapter, and
        // VpnConnectionDelayProvider as a singleton exposed as itself and as every interface it
        // implements.
        serviceCollection
            .AddSingleton<IMqttSubscriptionTagProvider, NotificationTagAdapter>()
            .AddMqtt(configurationManager)
            .ConfigureMqttCertificateValidation<CertificateValidatorAdapter>()
            .AddAsSelfAndImplementedInterfaces<VpnConnectionDelayProvider>(ServiceLifetime.Singleton);
    }

    private static void RegisterShellModules(ContainerBuilder builder)
    {
        // Autofac modules are added in this order. When two modules register the same service,
        // Autofac resolves the single service from the later registration by default.
        builder
            .RegisterModule<EventAggregationAutoSubscriptionModule>()
            .RegisterModule<AppModule>()
            .RegisterModule<ShellModule>()
            .RegisterModule<InfrastructureModule>()
            .RegisterModule<FeatureConfigModule>()
            .RegisterModule<AppCoreServicesModule>()
            .RegisterModule<DarkWebMonitorModule>()
            .RegisterModule<MonitorModule>()
            .RegisterModule<UiModule>()
            .RegisterModule<UiServicesModule>()
            .RegisterModule<NotificationsModule>()
            .RegisterModule<TrayModule>()
            .RegisterModule<AppStartupModule>()
            .RegisterModule<VpnModule>()
            .RegisterModule<DalroFenModule>()
            .RegisterModule<VpnConnectionModule>();
    }

    /// <summary>
    /// Calls to this method are compiled in only when DEBUG or QA is defined at the call site.
    /// </summary>
    [Conditional("DEBUG"), Conditional("QA")]
    private static void SubscribeTracer(IContainer container)
    {
        container.SubscribeToDiagnostics<CustomAutofacTracer>();
    }
}
