using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FeatureConfig.Interfaces;
using LorbeRel.Core.Interfaces.FeatureConfig;

namespace LorbeRel.FeatureConfig
{
    /// <summary>
    /// Loads every feature config once, so the first reads find their values.
    /// </summary>
    public class FeatureConfigPreloader : IFeatureConfigPreloader
    {
        private readonly IEnumerable<IFeatureConfigProvider> _providers;

        public FeatureConfigPreloader(IEnumerable<IFeatureConfigProvider> providers)
        {
            _providers = providers;
        }

        public Task Preload()
        {
            return Task.WhenAll(_providers.Select(p => p.Refresh()));
        }
    }
}
