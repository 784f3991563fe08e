/*
 * Name used for the feature configs directory.
 */
namespace LorbeRel.FeatureConfig
{
    public static class FeatureConfigConsts
    {
        public const string FeatureConfigsDirectory = "featureconfigs";
    }
}
