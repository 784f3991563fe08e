/*
 * Declares an asynchronous fetch of a ConfigResponse from a remote source.
 */
using System.Threading.Tasks;

namespace LorbeRel.Service.RemoteConfig
{
    public interface IRemoteConfigProvider
    {
        Task<ConfigResponse> GetRemoteConfigAsync();
    }
}
