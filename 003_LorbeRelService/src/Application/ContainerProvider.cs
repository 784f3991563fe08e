using System;
using System.Collections.Generic;
using System.IO;
using Autofac;
using Autofac.Core;
using AutoMapper;
using AutoMapper.Extensions.EnumMapping;
using Liberation.HelpDesk;
using Liberation.HelpDesk.Zendesk;
using Liberation.OS.Processing;
using Liberation.ServiceModel.Server;
using Liberation.SplitTunneling;
using Liberation.Vpn.VPN;
using LorbeRel.FeatureConfig;
using Lorberel.Infrastructure.Windows.Dns;
using LibMoose.Worker;
using Liberation.Native.Firewall.Net;
using FeatureConfig.Interfaces;
using Liberation.Network;
using LorbeRel.Core;
using LorbeRel.Core.Abstract.Log.Logging;
using LorbeRel.Core.Common;
using LorbeRel.Core.Extensions;
using LorbeRel.Core.FeatureConfig;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Interfaces.Application;
using LorbeRel.Core.Interfaces.Bus;
using LorbeRel.Core.Interfaces.Certificates;
using LorbeRel.Core.Interfaces.ErrorHandling;
using LorbeRel.Core.Interfaces.Events;
using LorbeRel.Core.Interfaces.FeatureConfig;
using LorbeRel.Core.Interfaces.MessageQueue;
using LorbeRel.Core.Interfaces.NetworkAdapter;
using LorbeRel.Core.Interfaces.Repositories;
using LorbeRel.Core.Interfaces.Resiliency;
using LorbeRel.Core.Interfaces.Settings;
using LorbeRel.Core.Interfaces.Updates;
using LorbeRel.Core.Interfaces.Vpn;
using LorbeRel.Core.Interfaces.WindowsRegistry;
using LorbeRel.Core.Models.Notifications;
using LorbeRel.Core.Models.Notifications.Resiliency;
using LorbeRel.Core.Models.Vpn;
using LorbeRel.Core.Models.VpnProxy;
using LorbeRel.Core.PeriodicTasks;
using LorbeRel.Core.Vpn;
using LorbeRel.Infrastructure;
using LorbeRel.Infrastructure.Api;
using LorbeRel.Infrastructure.Certificates;
using LorbeRel.Infrastructure.Common;
using LorbeRel.Infrastructure.CrashReporting;
using LorbeRel.Infrastructure.Downloads;
using LorbeRel.Infrastructure.EventSourcing;
using LorbeRel.Infrastructure.HttpHandlers;
using LorbeRel.Infrastructure.Resiliency;
using LorbeRel.Infrastructure.Windows;
using LorbeRel.Infrastructure.Windows.ApplicationInfo;
using LorbeRel.Infrastructure.Windows.Dns;
using LorbeRel.Infrastructure.Windows.HttpHandlers;
using LorbeRel.Infrastructure.Windows.InternetOptions;
using LorbeRel.Infrastructure.Windows.Resiliency;
using LorbeRel.Infrastructure.Windows.WindowsRegistry;
using LorbeRel.Infrastructure.Windows.Win32Service;
using LorbeRel.Resources.Properties;
using LorbeRel.Service.Certificates;
using LorbeRel.Service.HealthCheck;
using LorbeRel.Service.HelpDesk;
using LorbeRel.Service.InternetKillSwitch;
using LorbeRel.Service.KillSwitch;
using LorbeRel.Service.LibMooseWorker;
using LorbeRel.Service.LocalNetworking;
using LorbeRel.Service.NetworkAdapter;
using LorbeRel.Service.OpenVpn.ConfigTemplate;
using LorbeRel.Service.OpenVpn.ConfigTemplate.Common;
using LorbeRel.Service.OpenVpn.ConfigTemplate.Update;
using LorbeRel.Service.PeriodicTasks;
using LorbeRel.Service.RemoteConfig;
using LorbeRel.Service.Resources;
using LorbeRel.Service.Restart;
using LorbeRel.Service.Security;
using LorbeRel.Service.ServiceChannelStatus;
using LorbeRel.Service.Session;
using LorbeRel.Service.Settings;
using LorbeRel.Service.Settings.ErrorHandler;
using LorbeRel.Service.Settings.Storage;
using LorbeRel.Service.SettingsService;
using LorbeRel.Service.SplitTunneling;
using LorbeRel.Service.ThreatProtection;
using LorbeRel.Service.UserProxySettings;
using LorbeRel.Service.VpnInitializer;
using LorbeRel.Service.VpnService;
using LorbeRel.Service.Vpn.Configs;
using LorbeRel.ServiceProxy.Action;
using LorbeRel.ServiceProxy.Certificates;
using LorbeRel.ServiceProxy.Events;
using LorbeRel.ServiceProxy.HelpDesk;
using LorbeRel.ServiceProxy.LibMoose;
using LorbeRel.ServiceProxy.RemoteConfig;
using LorbeRel.ServiceProxy.Restart;
using LorbeRel.ServiceProxy.ServiceChannelStatus;
using LorbeRel.ServiceProxy.Session;
using LorbeRel.ServiceProxy.Settings;
using LorbeRel.ServiceProxy.SplitTunneling;
using LorbeRel.ServiceProxy.ThreatProtection;
using LorbeRel.ServiceProxy.UserProxySettings;
using LorbeRel.ServiceProxy.Vpn;
using global::LorbeRel.Service.Actions;
using LorbeRel.Service.Events;
using Polly;

namespace LorbeRel.Service.Application
{
    internal static class ContainerProvider
    {
        public static IContainer BuildContainer()
        {
            var builder = new ContainerBuilder();

            builder.RegisterType<ServiceErrorHandlerSettings>().As<IServiceErrorHandlerSettings>().SingleInstance();
            builder.RegisterModule<AutoMapperServiceModule>();
            builder.RegisterModule<ServiceFeatureConfigModule>();

            builder.RegisterType<EmbeddedCertificatesRepository>().As<ICertificatesRepository>().SingleInstance();
            builder.RegisterType<CertificateValidator>().As<ICertificateValidator>().SingleInstance();

            RegisterObfuscatedBuildSettings(builder);

            builder.RegisterType<ServiceErrorHandler>()
                .AsImplementedInterfaces();

            builder.RegisterType<Bootstrapper>()
                .WithParameter("openVpnExecutableName", AppConfig.OpenVpnExecutableName)
                .WithParameter("clientApplicationName", AppConfig.ClientApplicationName)
                .SingleInstance();

            builder.RegisterType<ProcessTerminator>().SingleInstance();

            builder.Register(c => new DnsResolver())
                .As<IDnsResolver>()
                .SingleInstance();

            builder.Register(c => new MelranexLynxConfig(new MelranexDnsHosts(), c.Resolve<ICrashReporting>()))
                .As<IVpnConfig>()
                .Keyed<IVpnConfig>(VpnTechnology.MelranexLynx.GetDescription());

            builder.RegisterType<OpenVpnConfig>()
                .As<IVpnConfig>()
                .Keyed<IVpnConfig>(VpnTechnology.OpenVpn.GetDescription());

            builder.RegisterType<LeakGuard>()
                .SingleInstance();

            builder.RegisterType<VpnConnectionManagerProxy>()
                .WithParameter(new ResolvedParameter(
                    (pi, ctx) => pi.ParameterType == typeof(Func<VpnProtocolProxy, IVpnConfig>),
                    (pi, ctx) =>
                    {
                        var context = ctx.Resolve<IComponentContext>();
                        return new Func<VpnProtocolProxy, IVpnConfig>(
                            (protocol) => context.ResolveKeyed<IVpnConfig>(protocol.GetDescription()));
                    }
                ))
                .As<IVpnConnectionManagerProxy>()
                .SingleInstance();

            builder.RegisterType<WinServiceSettingsProxy>()
                .As<ISettingsProxy>()
                .SingleInstance();

            builder.RegisterType<VpnEventsCallback>()
                .SingleInstance();

            builder.RegisterType<Service>()
                .WithParameter("openVpnExecutableName", AppConfig.OpenVpnExecutableName)
                .WithParameter("clientApplicationName", AppConfig.ClientApplicationName)
                .SingleInstance();

            builder.RegisterType<WinServiceSessionProxy>()
                .As<ISessionProxy>()
                .SingleInstance();

            builder.RegisterType<SessionManager>().SingleInstance();

            builder.RegisterType<WinServiceActionsProxy>()
                .As<IActionProxy>()
                .SingleInstance();

            builder.RegisterType<ActionsManager>().SingleInstance();

            builder.RegisterType<WinServiceEventsProxy>()
                .As<IEventsProxy>()
                .SingleInstance();

            builder.RegisterType<EventsManager>().SingleInstance();

            builder.RegisterType<KillSwitchSettingsManager>()
                .SingleInstance();

            builder.RegisterType<LocalNetworkBlockSettingsManager>().SingleInstance();

            builder.Register(c => new InternetKillSwitchSettingsManager(
                    c.Resolve<FirewallInternetKillSwitch>(),
                    c.Resolve<ISettingsManager>(),
                    c.Resolve<VpnConnectionManager>(),
                    new[] { AppConfig.OpenVpnExecutablePath, AppConfig.LorbeRelServiceExecutablePath },
                    c.ResolveNamed<IVpnConfig>(c.Resolve<ISettingsManager>().GetVpnTechnology().GetDescription())
                        .AdapterDescription))
                .SingleInstance();

            builder.RegisterType<ProxyContractsMapper>().SingleInstance();

            builder.RegisterType<InprocHostFactory>().SingleInstance();

            builder.RegisterType<SettingsManager>()
                .As<ISettingsManager>()
                .AsSelf()
                .SingleInstance();

            builder.RegisterType<WindowsRegistryManager>()
                .As<IRegistryManager>()
                .SingleInstance();
            
            builder.RegisterType<WindowsRegistryFacade>()
                .As<IRegistryFacade>()
                .SingleInstance();

            builder.RegisterType<InternetOptionsWrapper>().As<IInternetOptionsWrapper>();
            builder.RegisterType<WindowsUserRepository>().As<IWindowsUserRepository>();

            builder.RegisterType<ServiceSettingsStorage>()
                .WithParameter("configPath", AppConfig.ServiceConfigPath)
                .As<ISettingsStorage>()
                .SingleInstance();

            builder.Register(c => new Firewall(
                    new FeatureIdentity(Guid.Parse("{9359AA0A-9DE9-45F0-97BC-82BEC339AD76}"), "LorbeRel firewall",
                        "Provides advanced security features"),
                    new FeatureIdentity(Guid.Parse("{EBB5E4FC-8EB4-47A5-ABA1-E5B0066D6FA5}"), "LorbeRel killswitch",
                        "Blocks all network traffic"),
                    new FeatureIdentity(Guid.Parse("{ED57CD69-8D80-47CA-B615-18484D12DA5B}"), "LorbeRel local network",
                        "Controls local network visibility"),
                    new FeatureIdentity(Guid.Parse("{9656AA37-363F-4B29-8088-F45B3A3C291F}"), "LorbeRel Dhcp",
                        "Provides advanced security features"),
                    new FeatureIdentity(Guid.Parse("{3D43FABE-A546-415E-86CC-62C983C0729E}"), "LorbeRel Leak protection",
                        "Provides advanced security features"),
                    new FeatureIdentity(Guid.Parse("{04C2F922-B5DB-43A0-A159-46E6103E2665}"),
                        "LorbeRel ifaces leak protection", "Provides advanced security features"),
                    new FeatureIdentity(Guid.Parse("{54075DAA-8B94-432C-BADD-4239EEF3CA61}"), "LorbeRel Windows firewall",
                        "Provides advanced security features"),
                    AppConfig.LorbeRelServiceExecutablePath,
                    (s) => LogProvider.GetCurrentClassLogger().Info(s)
                ))
                .As<Firewall>()
                .SingleInstance();

            builder.RegisterType<FirewallInternetKillSwitch>()
                .SingleInstance();

            builder.RegisterType<LocalNetworkBlocker>()
                .SingleInstance();

            builder.RegisterType<Melranex.LibNudler.NudlerGenerator>()
                .SingleInstance();

            builder.Register(c =>
                {
                    var context = c.Resolve<IComponentContext>();
                    var featureConfig = c.Resolve<ILorbeRelServiceFeatureConfig>();
                    var eventBus = c.Resolve<IMessagingBus>();

                    IResiliencyUrls resiliencyUrls = new ResiliencyUrls(async () =>
                    {
                        if (await featureConfig.FeatureNudlerRotationEnabled()
                            is false)
                        {
                            return new UrlWrapperRotationArrayWrap(ConstResources.ResiliencyUrlList.Split(';'));
                        }
                        else
                        {
                            return new NudlerResiliencyUrls(context.Resolve<Melranex.LibNudler.NudlerGenerator>(), "");
                        }
                    });
                    eventBus.RaiseEvent(new ResiliencyImplementationChangedNotification(resiliencyUrls.GetType()
                        .Name));
                    return resiliencyUrls;
                })
                .As<IResiliencyUrls>()
                .SingleInstance();

            builder.Register(c =>
            {
                var context = c.Resolve<IComponentContext>();
                var featureConfig = c.Resolve<ILorbeRelServiceFeatureConfig>();
                var eventBus = c.Resolve<IMessagingBus>();

                IResiliencyUrls resiliencyUrls = new ResiliencyUrls(async () =>
                {
                    if (await featureConfig.FeatureNudlerRotationEnabled()
                        is false)
                    {
                        return new UrlWrapperRotationArrayWrap(ConstResources.ResiliencyDownloadUrlList.Split(';'));
                    }
                    else
                    {
                        return new NudlerResiliencyUrls(context.Resolve<Melranex.LibNudler.NudlerGenerator>(), "downloads");
                    }
                });
                eventBus.RaiseEvent(new ResiliencyImplementationChangedNotification(resiliencyUrls.GetType().Name));
                return resiliencyUrls;
            }).Named<IResiliencyUrls>("DownloadsResiliencyUrls").SingleInstance();

            builder.Register(c => new InternalResiliencyUrlContainer(
                    c.ResolveNamed<IResiliencyUrls>("DownloadsResiliencyUrls")))
                .Named<InternalResiliencyUrlContainer>(nameof(FileDownloader))
                .As<InternalResiliencyUrlContainer>();
            builder.Register(c =>
                {
                    var context = c.Resolve<IComponentContext>();
                    var vpnCb = context.Resolve<VpnEventsCallback>();

                    var resiliencyUrls = c.ResolveNamed<InternalResiliencyUrlContainer>(nameof(FileDownloader))
                        .ResiliencyUrls;

                    var resiliencyHandler = new ResiliencyHandler(
                        resiliencyUrls,
                        context.Resolve<IMessagingBus>());

                    vpnCb.StatusChanged += (sender, args) =>
                    {
                        resiliencyHandler.VpnChangingConnection = args.State == VpnStateProxy.Connecting
                                                                  || args.State == VpnStateProxy.Disconnecting;
                    };

                    return new FileDownloader(c.ResolveNamed<IResiliencyUrls>("DownloadsResiliencyUrls"), Constants.UserAgent,
                        new CertificatesValidationHandler(c.Resolve<ICertificateValidator>()),
                        () => resiliencyHandler,
                        () => new DnsResolvingHandler(ApiDnsResolverBuilder.Build()),
                        () => new LoggingHandler());
                })
                .As<FileDownloader>()
                .SingleInstance();

            builder.Register(c => new ResiliencyUrls(async ()=> 
                    new UrlWrapperRotationArrayWrap(ConstResources.ResiliencyDownloadUrlList.Split(';'))))
                .Named<IResiliencyUrls>("FeatureConfigDownloadsResiliencyUrls")
                .SingleInstance();

            builder.Register(c => new InternalResiliencyUrlContainer(
                    c.ResolveNamed<IResiliencyUrls>("FeatureConfigDownloadsResiliencyUrls")))
                .Named<InternalResiliencyUrlContainer>("FeatureConfigFileDownloader");
           
            builder.Register(c =>
                {
                    var context = c.Resolve<IComponentContext>();
                    var vpnCb = context.Resolve<VpnEventsCallback>();

                    var resiliencyHandler = new ResiliencyHandler(
                        c.ResolveNamed<InternalResiliencyUrlContainer>("FeatureConfigFileDownloader").ResiliencyUrls, 
                        eventBus: null,
                        logPrefix: "Feature Config -");

                    vpnCb.StatusChanged += (sender, args) =>
                    {
                        resiliencyHandler.VpnChangingConnection = args.State == VpnStateProxy.Connecting
                                                                  || args.State == VpnStateProxy.Disconnecting;
                    };

                    return new FeatureConfigResiliencyHandler(
                        fileDownloader: new FileDownloader(c.ResolveNamed<IResiliencyUrls>("FeatureConfigDownloadsResiliencyUrls"),
                            Constants.UserAgent,
                            new CertificatesValidationHandler(c.Resolve<ICertificateValidator>()),
                            () => resiliencyHandler,
                            () => new DnsResolvingHandler(ApiDnsResolverBuilder.Build()),
                            () => new RequestCountingDelegatingHandler(context.Resolve<ApiRequestLogger>())));
                })
                .As<IResiliencyHandler>()
                .SingleInstance()
                .AsSelf();

            builder.RegisterType<Cache>();

            builder.RegisterType<ApiRequestLogger>().SingleInstance();

            builder.RegisterType<ServicePeriodicTasksTimesStorage>()
                .As<ITimesStorage>()
                .SingleInstance();

            builder.RegisterType<PeriodicTasksTimeManager>().SingleInstance();

            builder.RegisterType<WinServiceHelpDeskProxy>()
                .As<IHelpDeskProxy>()
                .SingleInstance();

            builder.RegisterType<HelpDeskManager>().SingleInstance();

            builder.RegisterType<HelpDeskClient>()
                .As<IHelpDeskClient>()
                .SingleInstance();

            builder.RegisterType<CertificatesProxy>()
                .As<ICertificatesProxy>()
                .SingleInstance();

            builder.Register(
                    c =>
                    {
                        var context = c.Resolve<IComponentContext>();

                        return new ZendeskApi(HttpClientFactory.Create(ConstResources.HelpDeskUrl,
                            new CertificatesValidationHandler(context.Resolve<ICertificateValidator>()),
                            new DnsResolvingHandler(ApiDnsResolverBuilder.Build()),
                            new UserAgentHandler(Constants.UserAgent)));
                    })
                .As<IHelpDesk>();

            builder.RegisterType<HelpDeskCallback>()
                .SingleInstance();

            builder.RegisterType<WinServiceRemoteConfigProxy>()
                .As<IRemoteConfigProxy>()
                .SingleInstance();

            builder.RegisterType<LocalConfigManager>().WithParameter(
                    "file", Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                        "LorbeRel",
                        "remote.json"))
                .As<ILocalConfigManager>()
                .SingleInstance();

            var _remoteSettingsLocation = ConstResources.RemoteSettingsLocation;
            builder.Register(c => new RemoteConfigProvider(
                   c.Resolve<FileDownloader>(),
                   _remoteSettingsLocation))
                .As<IRemoteConfigProvider>()
                .SingleInstance();

            builder.RegisterType<CdnBasedConfigManager>()
                .As<IConfigManager>()
                .SingleInstance();

            builder.Register(c => new OpenVpnConfigTemplatesUpdateTimer(
                    new PersistedPeriodicTask(
                         Guid.Parse("ED596E70-3EAA-4249-B49A-6026BA04ED77"),
                         new PeriodicTask(PersistedTaskTimeCheckInterval()),
                         OpenVpnTemplatesUpdateInterval(),
                         c.Resolve<PeriodicTasksTimeManager>()),
                   new List<FileBackedCachedOpenVpnConfigTemplate>
                   {
                       new FileBackedCachedOpenVpnConfigTemplate(
                           c.Resolve<Cache>(),
                           new FileBackedOpenVpnConfigTemplate(
                               new TemplatePathByVpnProtocol(VpnProtocol.XorUdp),
                               new RemoteOpenVpnConfigTemplate(c.Resolve<FileDownloader>(),
                                   new TemplateUriByVpnProtocol(VpnProtocol.XorUdp))),
                           new TemplateCacheKeyByVpnProtocol(VpnProtocol.XorUdp)),
                       new FileBackedCachedOpenVpnConfigTemplate(
                           c.Resolve<Cache>(),
                           new FileBackedOpenVpnConfigTemplate(
                               new TemplatePathByVpnProtocol(VpnProtocol.Udp1194),
                               new RemoteOpenVpnConfigTemplate(c.Resolve<FileDownloader>(),
                                   new TemplateUriByVpnProtocol(VpnProtocol.Udp1194))),
                           new TemplateCacheKeyByVpnProtocol(VpnProtocol.Udp1194))
                   }))
                .SingleInstance();

            builder.RegisterType<NetworkInterfaces>();

            RegisterConnectionManager(builder);
            RegisterMachineRunner(builder);

            builder.RegisterType<VpnInitializerByTechnology>();
            builder.RegisterType<VpnTechnologySettingsManager>()
                .WithParameter(new ResolvedParameter(
                    (pi, ctx) => pi.ParameterType == typeof(Func<VpnTechnology, IVpnConfig>),
                    (pi, ctx) =>
                    {
                        var context = ctx.Resolve<IComponentContext>();
                        return new Func<VpnTechnology, IVpnConfig>(
                            (technology) =>
                            {
                                return context.ResolveKeyed<IVpnConfig>(technology.GetDescription());
                            });
                    }));

            builder.RegisterType<VpnInitializerByTechnology>();

            builder.RegisterType<LibMoose.Worker.WorkerStarter>().As<IWorkerStarter>().SingleInstance();
            builder.RegisterType<LifeCycleManager>().As<ILifeCycleManager>().SingleInstance();
            builder.RegisterType<WinServiceRestartProxy>().As<IRestartProxy>().SingleInstance();
            builder.RegisterType<ServiceChannelStatusManagerProxy>().As<IServiceChannelStatusProxy>().SingleInstance();
            builder.RegisterType<DriverHealthCheck>().SingleInstance();

            builder.RegisterType<SplitTunnelingProxy>().As<ISplitTunnelingProxy>().SingleInstance();
            builder.RegisterType<ThreatProtectionProxy>().As<IThreatProtectionProxy>().SingleInstance();
            builder.RegisterType<LibMooseWorker.LibMooseWorker>().As<ILibMooseProxy>().SingleInstance();
            builder.RegisterType<Liberation.SplitTunneling.SplitTunnelingManager>()
                .WithParameter("releaseDriverAfterEveryAction", false)
                .As<ISplitTunnelingManager>()
                .SingleInstance();

            builder.RegisterType<SplitTunnelingService>().SingleInstance();
            builder.RegisterType<ThreatProtectionWindowsService>().SingleInstance();

            builder.RegisterType<UserProxySettingsService>()
                .As<IUserProxySettingsService>();
            builder.Register(c => new UserProxySettingsService(
                    c.Resolve<IInternetOptionsWrapper>(),
                    c.Resolve<IUserProxyRepository>()))
                .As<IUserProxySettingsService>();
            builder.Register(c => Microsoft.Extensions.Options.Options.Create(
                    new ProxyResetServiceOptions
                    {
                        RetryCount = 5,
                        RetryTimeout = TimeSpan.FromSeconds(1),
                    }));
            builder.RegisterType<ProxyResetService>()
                .As<IProxyResetService>();
            builder.RegisterType<UserProxyRepository>()
                .As<LorbeRel.Service.Settings.IUserProxyRepository>()
                .SingleInstance();
            builder.Register(c => new UserProxySettingsProxy(
                    c.Resolve<IUserProxySettingsService>(),
                    c.Resolve<ICrashReporting>()))
                .As<IUserProxySettingsProxy>();

            builder.RegisterType<MelranexDnsHosts>().SingleInstance().Named<IDnsHosts>("melranexDnsHosts");
            builder.RegisterType<PingableHosts>()
                .WithResolvedParameter("melranexDnsHosts", typeof(IDnsHosts), "melranexDnsHosts")
                .SingleInstance().Named<IDnsHosts>("pingableHosts");

            builder.RegisterType<NetworkAdapterInformationService>()
                .As<INetworkAdapterInformationService>()
                .WithResolvedParameter("pingableHosts", typeof(IDnsHosts), "pingableHosts")
                .SingleInstance();

            builder.RegisterType<CurrentAppVersionProvider>()
                .As<ICurrentAppVersionProvider>()
                .SingleInstance();

            builder.RegisterType<Win32ServiceInformationProvider>()
                .As<IServiceInformationProvider>();

            return builder.Build();
        }

        #region Common

        private static TimeSpan PersistedTaskTimeCheckInterval()
        {
            return TimeSpan.FromMinutes(1);
        }

        private static TimeSpan OpenVpnTemplatesUpdateInterval()
        {
            if (IsDebugBuild())
            {
                return TimeSpan.FromMinutes(1);
            }

            return TimeSpan.FromDays(7);
        }

        private static bool IsDebugBuild()
        {
#if DEBUG
            return true;
#else
            return false;
#endif
        }

        #endregion

        private static void RegisterObfuscatedBuildSettings(ContainerBuilder builder)
        {
            builder.RegisterType<BugsnagCrashReportingLimiter>()
                .WithResolvedParameterInstance(ServiceErrorHandlerSettingsCache.Instance)
                .As<ICrashReportingLimiter>()
                .SingleInstance();
            builder.RegisterType<BugsnagCrashCounter>()
                .WithResolvedParameterInstance(ServiceErrorHandlerSettingsCache.Instance)
                .As<ICrashCounter>()
                .SingleInstance();
            builder.RegisterType<BugsnagCrashReporting>()
                .WithParameter("apiKey", ServiceConsts.CrashReportingApiKey)
                .WithResolvedParameterInstance(ServiceErrorHandlerSettingsCache.Instance)
                .As<ICrashReportingClient>();

            builder.Register(c =>
                {
                    var context = c.Resolve<IComponentContext>();
                    var googleAnalyticsHttpClient = HttpClientFactory.Create(ConstResources.AnalyticsUrl,
                        new CertificatesValidationHandler(context.Resolve<ICertificateValidator>()),
                        new DnsResolvingHandler(ApiDnsResolverBuilder.Build()),
                        new UserAgentHandler(Constants.UserAgent));
                    return new GoogleAnalyticsCrashReporting(ServiceErrorHandlerSettingsCache.Instance, googleAnalyticsHttpClient, null, null);
                })
                .As<ICrashReportingClient>();

            builder.RegisterType<CrashReportingHub>()
                .WithResolvedParameterInstance(ServiceErrorHandlerSettingsCache.Instance)
                .As<ICrashReporting>();
        }

        private static void RegisterMachineRunner(ContainerBuilder builder)
        {
            builder.RegisterType<EventStore>().As<IEventStore>().SingleInstance();
            builder.RegisterType<MessageCenter>().As<IMessageCenter>().SingleInstance();

            builder.RegisterType<EventSessionIdProvider>().As<IEventSessionIdProvider>().SingleInstance();
            builder.RegisterType<MessagingBus>().As<IMessagingBus>().SingleInstance();
        }

        private static void RegisterConnectionManager(ContainerBuilder builder)
        {
            builder.RegisterType<LiberationAnalyticsListener>()
                .AutoActivate()
                .SingleInstance();
            builder.RegisterType<VpnConnectionManager>().SingleInstance();
        }
    }
}
