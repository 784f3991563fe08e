// Stand-in for the FeatureConfig library (FeatureConfig.Interfaces): makes named feature configs.
namespace FeatureConfig.Interfaces
{
    public interface IFeatureConfigFactory
    {
        IFeatureConfigProvider CreateConfig(string name);
    }
}
