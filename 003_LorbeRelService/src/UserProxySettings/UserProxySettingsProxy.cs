/*
 * Exposes reading, applying, storing and restoring a user's proxy as a single-instance WCF service
 * that handles one call at a time. Each call is passed directly to IUserProxySettingsService with
 * the same security id.
 */
using System.ServiceModel;
using System.Threading.Tasks;
using LorbeRel.Core.Interfaces.ErrorHandling;
using LorbeRel.Core.Models.Settings;
using LorbeRel.Service.Application;
using LorbeRel.ServiceProxy.UserProxySettings;

namespace LorbeRel.Service.UserProxySettings
{
  [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
  public class UserProxySettingsProxy : ServiceErrorHandler, IUserProxySettingsProxy
  {
    private readonly IUserProxySettingsService _service;

    public UserProxySettingsProxy(IUserProxySettingsService service, ICrashReporting crashReporting)
     : base(crashReporting)
    {
      _service = service;
    }

    public Task<ProxySettings> GetProxySettings(string userSecurityId)
    {
      // The work runs synchronously on the calling thread, so an exception from the service is
      // thrown by this method itself rather than held in a faulted task.
      return Task.FromResult(_service.GetProxySettings(userSecurityId));
    }

    public Task<bool> ApplyAndStorePreviousProxySettings(string userSecurityId, string proxyServer, bool proxyEnabled)
    {
      return Task.FromResult(_service.ApplyAndStorePreviousProxySettings(userSecurityId, proxyServer, proxyEnabled));
    }

    public Task<bool> ApplyProxySettings(string userSecurityId, string proxyServer, bool proxyEnabled)
    {
      return Task.FromResult(_service.ApplyProxySettings(userSecurityId, proxyServer, proxyEnabled));
    }

    public Task<bool> RestoreProxySettings(string userSecurityId)
    {
      return Task.FromResult(_service.RestoreProxySettings(userSecurityId));
    }
  }
}
