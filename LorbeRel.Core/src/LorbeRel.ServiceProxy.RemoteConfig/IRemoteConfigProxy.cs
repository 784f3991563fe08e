/*
 * A service contract that reads one remote setting by key, passing a default value along.
 */
using System.ServiceModel;
using System.Threading.Tasks;

namespace LorbeRel.ServiceProxy.RemoteConfig
{
    [ServiceContract]
    public interface IRemoteConfigProxy
    {
        [OperationContract]
        Task<string> GetValue(string key, string defaultValue);
    }
}
