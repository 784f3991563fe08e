/*
 * Declares an asynchronous feature-config preload; the service starts it without waiting.
 */
using System.Threading.Tasks;

namespace LorbeRel.Core.Interfaces.FeatureConfig
{
    public interface IFeatureConfigPreloader
    {
        Task Preload();
    }
}
