/*
 * Declares one asynchronous boolean feature flag read by the service.
 */
using System.Threading.Tasks;

namespace LorbeRel.Core.Interfaces.FeatureConfig
{
    public interface ILorbeRelServiceFeatureConfig
    {
        Task<bool> FeatureNudlerRotationEnabled();
    }
}
