// Stand-in for the FeatureConfig library (FeatureConfig.FeatureConfigFactoryBuilder): collects the
// factory's options.
using FeatureConfig.Interfaces;
using FeatureConfig.Models;

namespace FeatureConfig
{
    public class FeatureConfigFactoryBuilder
    {
        public string Channel { get; private set; } = "default";

        public string AppVersion { get; private set; } = "0.0.0";

        public string CacheFolder { get; private set; }

        public IResiliencyHandler ResiliencyHandler { get; private set; }

        public ConfigSettings ConfigSettings { get; private set; } = new ConfigSettings();

        public string CdnPath { get; private set; } = "/feature-config";

        public NLog.ILogger Logger { get; private set; }

        public FeatureConfigFactoryBuilder WithAppEnvironment(string channel, string appVersion)
        {
            Channel = string.IsNullOrEmpty(channel) ? "default" : channel;
            AppVersion = appVersion;
            return this;
        }

        public FeatureConfigFactoryBuilder WithFileBackedCache(string folder)
        {
            CacheFolder = folder;
            return this;
        }

        public FeatureConfigFactoryBuilder WithCustomResiliencyHandler(IResiliencyHandler handler)
        {
            ResiliencyHandler = handler;
            return this;
        }

        public FeatureConfigFactoryBuilder WithConfigSettings(ConfigSettings settings)
        {
            ConfigSettings = settings;
            return this;
        }

        public FeatureConfigFactoryBuilder WithProdCdnProvider()
        {
            CdnPath = "/feature-config";
            return this;
        }

        public FeatureConfigFactoryBuilder WithNLogLogger(NLog.ILogger logger)
        {
            Logger = logger;
            return this;
        }

        public IFeatureConfigFactory Build()
        {
            return new FeatureConfigFactory(this);
        }
    }
}
