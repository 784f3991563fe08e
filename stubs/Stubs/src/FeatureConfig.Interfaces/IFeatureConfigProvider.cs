// Stand-in for the FeatureConfig library (FeatureConfig.Interfaces): one named feature config.
using System.Threading.Tasks;

namespace FeatureConfig.Interfaces
{
    public interface IFeatureConfigProvider
    {
        Task<T> GetValue<T>(string key, T defaultValue);

        Task Refresh();
    }
}
