/*
 * A service contract for a Windows user's proxy, chosen by security id, to read it, apply new
 * values, apply them while storing the previous ones, or restore what was stored.
 */
using System.ServiceModel;
using System.Threading.Tasks;
using LorbeRel.Core.Models.Settings;

namespace LorbeRel.ServiceProxy.UserProxySettings
{
    [ServiceContract]
    public interface IUserProxySettingsProxy
    {
        [OperationContract]
        Task<ProxySettings> GetProxySettings(string userSecurityId);

        [OperationContract]
        Task<bool> ApplyAndStorePreviousProxySettings(string userSecurityId, string proxyServer, bool proxyEnabled);

        [OperationContract]
        Task<bool> ApplyProxySettings(string userSecurityId, string proxyServer, bool proxyEnabled);

        [OperationContract]
        Task<bool> RestoreProxySettings(string userSecurityId);
    }
}
