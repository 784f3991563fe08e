/*
 * Exposes settings changes as a service contract and forwards each call to the matching manager:
 * kill switch, internet kill switch, local network block, VPN technology, error reporting and
 * update channel. Every method except SetVpnTechnology does its work synchronously and returns an
 * already completed task, so a failure throws before any task is returned. SetVpnTechnology
 * returns the manager's own task. Contract objects pass through ProxyContractsMapper before they
 * reach a manager.
 */
using System;
using System.ServiceModel;
using System.Threading.Tasks;
using LorbeRel.Service.Application;
using LorbeRel.Service.InternetKillSwitch;
using LorbeRel.Service.KillSwitch;
using LorbeRel.Service.LocalNetworking;
using LorbeRel.Service.Settings;
using LorbeRel.ServiceProxy.Settings;
using LorbeRel.Core.Interfaces.Settings;
using LorbeRel.Core.Vpn;
using LorbeRel.Service.VpnInitializer;
using LorbeRel.Service.VpnService;
using LorbeRel.Shared;

namespace LorbeRel.Service.SettingsService
{
    /// <summary>
    /// A single instance serves every client, and ConcurrencyMode.Single lets only one thread into
    /// it at a time.
    /// </summary>
    [ServiceBehavior(
        InstanceContextMode = InstanceContextMode.Single,
        ConcurrencyMode = ConcurrencyMode.Single)]
    public class WinServiceSettingsProxy : ServiceErrorHandler, ISettingsProxy
    {
        private readonly KillSwitchSettingsManager _killSwitchSettingsManager;
        private readonly InternetKillSwitchSettingsManager _internetKillSwitchSettingsManager;
        private readonly LocalNetworkBlockSettingsManager _localNetworkBlockSettingsManager;
        private readonly VpnTechnologySettingsManager _vpnTechnologySettingsManager;
        private readonly ProxyContractsMapper _mapper;
        private readonly IServiceErrorHandlerSettings _serviceErrorHandlerSettings;
        private readonly ISettingsManager _settings;

        /// <summary>
        /// crashReporting goes to the ServiceErrorHandler base; every other argument is stored as
        /// given.
        /// </summary>
        public WinServiceSettingsProxy(KillSwitchSettingsManager killSwitchSettingsManager,
            InternetKillSwitchSettingsManager internetKillSwitchSettingsManager,
            LocalNetworkBlockSettingsManager localNetworkBlockSettingsManager,
            VpnTechnologySettingsManager vpnTechnologySettingsManager,
            ProxyContractsMapper mapper,
            IServiceErrorHandlerSettings serviceErrorHandlerSettings, 
            ISettingsManager settings,
            Core.Interfaces.ErrorHandling.ICrashReporting crashReporting) : base(crashReporting)
        {
            _killSwitchSettingsManager = killSwitchSettingsManager;
            _internetKillSwitchSettingsManager = internetKillSwitchSettingsManager;
            _localNetworkBlockSettingsManager = localNetworkBlockSettingsManager;
            _vpnTechnologySettingsManager = vpnTechnologySettingsManager;
            _mapper = mapper;
            _serviceErrorHandlerSettings = serviceErrorHandlerSettings;
            _settings = settings;
        }

        public Task SetKillSwitch(KillSwitchSettingsProxy settings)
        {
            // Guard runs before the mapper, so a null argument is dealt with by Guard and never
            // reaches Map.
            Guard.NotNull(settings, nameof(settings));

            _killSwitchSettingsManager.SetKillSwitchSettings(_mapper.Map(settings));

            return Task.CompletedTask;
        }

        public Task PauseKillSwitch()
        {
            // Pause and Unpause pass no settings to the manager, so what resumes is decided by the
            // manager alone.
            _killSwitchSettingsManager.Pause();

            return Task.CompletedTask;
        }

        public Task UnpauseKillSwitch()
        {
            _killSwitchSettingsManager.Unpause();

            return Task.CompletedTask;
        }

        public Task SetDeviceId(string deviceId)
        {
            // The device id goes to the error handler settings, not to the general settings
            // manager, and is passed on without a null check.
            _serviceErrorHandlerSettings.SetDeviceId(deviceId);

            return Task.CompletedTask;
        }

        public Task SetInternetKillSwitch(InternetKillSwitchSettingsProxy settings)
        {
            Guard.NotNull(settings, nameof(settings));

            _internetKillSwitchSettingsManager.SetInternetKillSwitch(_mapper.Map(settings));

            return Task.CompletedTask;
        }

        public Task SetLocalNetworkBlock(bool enable)
        {
            // The flag is passed straight through; unlike the kill switch setters, this call has
            // no mapping step.
            _localNetworkBlockSettingsManager.SetLocalNetworkBlock(enable);

            return Task.CompletedTask;
        }

        public Task SetVpnTechnology(VpnTechnology vpnTechnology)
        {
            // The only setter that returns the manager's task, so callers see the change complete
            // or fail asynchronously.
            return _vpnTechnologySettingsManager.SetVpnTechnology(vpnTechnology);
        }

        public Task SetCanSendAnonymousData(bool canSendAnonymousData)
        {
            // Passed straight to the error handler settings, next to the device id set above.
            _serviceErrorHandlerSettings.SetCanSendAnonymousData(canSendAnonymousData);

            return Task.CompletedTask;
        }

        public Task PauseInternetKillSwitch()
        {
            // Calls PauseKillSwitch on the internet kill switch manager, which is a separate
            // object from the kill switch manager that Pause uses.
            _internetKillSwitchSettingsManager.PauseKillSwitch();

            return Task.CompletedTask;
        }

        public Task UnpauseInternetKillSwitch()
        {
            _internetKillSwitchSettingsManager.UnpauseKillSwitch();

            return Task.CompletedTask;
        }

        public Task SetUpdateChannel(string updateChannel)
        {
            // Stored through ISettingsManager, the same interface that
            // ServicePeriodicTasksTimesStorage uses for task times. The string is passed on
            // without a check.
            _settings.SetUpdateChannel(updateChannel);

            return Task.CompletedTask;
        }
    }
}
