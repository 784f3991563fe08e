/*
 * Exposes the config manager's GetValue to WCF clients, passing the key and default through
 * unchanged. It runs as a single instance with single concurrency, so calls reach the shared
 * config manager one at a time.
 */
using LorbeRel.Service.Application;
using System.ServiceModel;
using System.Threading.Tasks;
using LibImpl = LorbeRel.ServiceProxy.RemoteConfig;

namespace LorbeRel.Service.RemoteConfig
{
    [ServiceBehavior(ConcurrencyMode = ConcurrencyMode.Single, InstanceContextMode = InstanceContextMode.Single)]
    internal class WinServiceRemoteConfigProxy : ServiceErrorHandler, LibImpl.IRemoteConfigProxy
    {
        private readonly IConfigManager _configManager;

        public WinServiceRemoteConfigProxy(IConfigManager configManager, Core.Interfaces.ErrorHandling.ICrashReporting crashReporting) : base(crashReporting)
        {
            _configManager = configManager;
        }

        public async Task<string> GetValue(string key, string defaultValue)
        {
            return await _configManager.GetValue(key, defaultValue);
        }
    }
}
