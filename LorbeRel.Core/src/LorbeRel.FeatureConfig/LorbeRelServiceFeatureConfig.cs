/*
 * Service feature flags read from a feature config provider; the nudler rotation flag is looked up
 * by a fixed key, with false handed over as its default.
 */
using System.Threading.Tasks;
using FeatureConfig.Interfaces;
using LorbeRel.Core.Interfaces.FeatureConfig;

namespace LorbeRel.FeatureConfig
{
    public class LorbeRelServiceFeatureConfig : ILorbeRelServiceFeatureConfig
    {
        private const string NudlerRotationEnabledKey = "nudler_rotation_enabled";
        private readonly IFeatureConfigProvider _provider;

        public LorbeRelServiceFeatureConfig(IFeatureConfigProvider provider)
        {
            _provider = provider;
        }

        public Task<bool> FeatureNudlerRotationEnabled()
        {
            return _provider.GetValue(NudlerRotationEnabledKey, false);
        }
    }
}
