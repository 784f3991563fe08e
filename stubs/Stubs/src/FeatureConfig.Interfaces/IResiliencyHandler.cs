// Stand-in for the FeatureConfig library (FeatureConfig.Interfaces): how configs are downloaded.
using System.Threading;
using System.Threading.Tasks;

namespace FeatureConfig.Interfaces
{
    public interface IResiliencyHandler
    {
        Task<string> GetContentAsync(string path, CancellationToken cancellationToken);
    }
}
