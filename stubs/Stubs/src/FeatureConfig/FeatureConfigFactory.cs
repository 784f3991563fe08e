// Stand-in for the FeatureConfig library: makes providers for one channel and app version.
using System;
using System.IO;
using FeatureConfig.Interfaces;

namespace FeatureConfig
{
    public class FeatureConfigFactory : IFeatureConfigFactory
    {
        private readonly FeatureConfigFactoryBuilder _options;

        public FeatureConfigFactory(FeatureConfigFactoryBuilder options)
        {
            _options = options;
        }

        public IFeatureConfigProvider CreateConfig(string name)
        {
            var path = $"{_options.CdnPath}/{_options.Channel}/{_options.AppVersion}/{name}.json";
            var cacheFile = _options.CacheFolder == null ? null : Path.Combine(_options.CacheFolder, name + ".json");
            return new FeatureConfigProvider(path, cacheFile, _options.ResiliencyHandler,
                _options.ConfigSettings.RefreshTimeSpan, message => _options.Logger?.Info(message));
        }
    }
}
