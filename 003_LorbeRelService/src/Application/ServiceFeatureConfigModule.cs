/*
 * Registers feature configuration in the container as three linked singletons. The first is a
 * factory built from the stored update channel, the app version and the resiliency handler. The
 * second is a provider created from that factory under a fixed config name, and the third is a
 * feature config object that wraps that provider. The factory lambda runs on the first resolve, so
 * the settings are read then and not at registration.
 */
using System;
using System.IO;
using Autofac;
using FeatureConfig;
using FeatureConfig.Interfaces;
using FeatureConfig.Models;
using NLog;
using LorbeRel.Core.Abstract.Log.Logging;
using LorbeRel.Core.Common;
using LorbeRel.Core.Interfaces.Updates;
using LorbeRel.FeatureConfig;
using LorbeRel.Service.Settings.Storage;

namespace LorbeRel.Service.Application
{
    public class ServiceFeatureConfigModule : Module
    {
        private const string LorbeRelServiceConfigProviderKey = "LorbeRelServiceConfigProvider";
        private const string LorbeRelServiceConfigName = "LorbeRelService";
        private readonly ILog _log = LogProvider.GetCurrentClassLogger();

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.Register(c =>
                {
                    var logger = LogManager.GetLogger("ServiceFeatureConfig");
                    var settingsStore = c.Resolve<ISettingsStorage>();
                    var settings = settingsStore.Load();
                    var channel = settings.UpdateChannel;
                    var appVersion = c.Resolve<ICurrentAppVersionProvider>().AppVersion;
                    var resiliencyHandler = c.Resolve<IResiliencyHandler>();
                    
                    _log.Info($"Feature config is set for channel: {channel}, app version {appVersion}");

                    return new FeatureConfigFactoryBuilder()
                        .WithAppEnvironment(channel, appVersion)
                        .WithFileBackedCache(FeatureConfigsFolderPath())
                        .WithCustomResiliencyHandler(resiliencyHandler)
                        .WithConfigSettings(new ConfigSettings {RefreshTimeSpan = TimeSpan.FromMinutes(5)})
                        .WithProdCdnProvider()
                        .WithNLogLogger(logger)
                        .Build();
                })
                .As<IFeatureConfigFactory>()
                .SingleInstance();

            builder.Register(c => c.Resolve<IFeatureConfigFactory>().CreateConfig(LorbeRelServiceConfigName))
                .AsImplementedInterfaces()
                .Named<IFeatureConfigProvider>(LorbeRelServiceConfigProviderKey)
                .SingleInstance();

            builder.Register(c => new LorbeRelServiceFeatureConfig(c.ResolveNamed<IFeatureConfigProvider>(LorbeRelServiceConfigProviderKey)))
                .AsImplementedInterfaces()
                .SingleInstance();

            // No lifetime is set, so each resolve gets a new preloader.
            builder.RegisterType<FeatureConfigPreloader>().AsImplementedInterfaces();
        }

        /// <summary>
        /// For example, with CommonApplicationData at C:\ProgramData this yields
        /// C:\ProgramData\LorbeRel followed by the FeatureConfigsDirectory constant.
        /// </summary>
        private static string FeatureConfigsFolderPath()
        {
            return Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "LorbeRel", FeatureConfigConsts.FeatureConfigsDirectory);
        }
    }
}
