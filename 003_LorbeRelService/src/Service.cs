/*
 * Hosts the service's in-process endpoints and tears the service down. Start opens one host per
 * proxy on a background task and collects each opened host in _hosts. Stop first waits for the VPN
 * adapters to be deinitialized, then ends the OpenVPN executable by name, deinitializes split
 * tunneling, and finally disposes and removes every collected host. Hosts are the only state that
 * Start and Stop share.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Liberation.OS.Processing;
using LorbeRel.Core.Abstract.Log.Logging;
using Liberation.ServiceModel.Server;
using Liberation.SplitTunneling;
using Liberation.Vpn.VPN;
using LorbeRel.ServiceProxy.Action;
using LorbeRel.ServiceProxy.Restart;
using LorbeRel.ServiceProxy.Certificates;
using LorbeRel.Service.Settings;
using LorbeRel.ServiceProxy.LibMoose;
using IEventsProxy = LorbeRel.ServiceProxy.Events.IEventsProxy;

namespace LorbeRel.Service
{
    public class Service
    {
        /// <summary>
        /// Used only in Stop to end the VPN process named by _openVpnExecutableName.
        /// </summary>
        private readonly ProcessTerminator _processTerminator;
        private readonly string _openVpnExecutableName;
        private readonly InprocHostFactory _inprocHostFactory;
        private readonly ServiceProxy.Settings.ISettingsProxy _settingsProxy;
        private readonly ServiceProxy.Vpn.IVpnConnectionManagerProxy _connectionManagerProxy;
        private readonly ServiceProxy.Session.ISessionProxy _sessionProxy;
        private readonly IActionProxy _actionProxy;
        private readonly IEventsProxy _eventsProxy;
        private readonly VpnConnectionManager _connectionManager;
        private readonly ServiceProxy.HelpDesk.IHelpDeskProxy _helpDeskProxy;
        private readonly ServiceProxy.RemoteConfig.IRemoteConfigProxy _remoteConfigProxy;
        private readonly ServiceProxy.ServiceChannelStatus.IServiceChannelStatusProxy _serviceChannelStatusProxy;
        private readonly IRestartProxy _restartProxy;
        private readonly ServiceProxy.SplitTunneling.ISplitTunnelingProxy _splitTunnelingProxy;
        private readonly ISplitTunnelingManager _splitTunnelingManager;
        private readonly ServiceProxy.ThreatProtection.IThreatProtectionProxy _threatProtectionProxy;
        private readonly ICertificatesProxy _certificatesProxy;
        private readonly ILibMooseProxy _libMooseProxy;
        private readonly ServiceProxy.UserProxySettings.IUserProxySettingsProxy _userProxySettingsProxy;
        /// <summary>
        /// Holds only the hosts whose Open succeeded; Stop disposes them and empties the list.
        /// </summary>
        private readonly List<SafeServiceHost> _hosts = new List<SafeServiceHost>();
        private readonly ILog _log = LogProvider.GetCurrentClassLogger();
        
        /// <summary>
        /// Stores its dependencies as given. Nothing is opened or checked until Start or Stop runs.
        /// </summary>
        public Service(
            InprocHostFactory inprocHostFactory,
            ServiceProxy.Settings.ISettingsProxy settingsProxy,
            ServiceProxy.Vpn.IVpnConnectionManagerProxy connectionManagerProxy,
            ProcessTerminator processTerminator,
            string openVpnExecutableName,
            string clientApplicationName,
            ServiceProxy.Session.ISessionProxy sessionProxy,
            IActionProxy actionProxy,
            IEventsProxy eventsProxy,
            VpnConnectionManager connectionManager,
            ServiceProxy.HelpDesk.IHelpDeskProxy helpDeskProxy,
            ServiceProxy.RemoteConfig.IRemoteConfigProxy remoteConfigProxy,
            ServiceProxy.ServiceChannelStatus.IServiceChannelStatusProxy serviceChannelStatusProxy,
            IRestartProxy restartProxy,
            ServiceProxy.SplitTunneling.ISplitTunnelingProxy splitTunnelingProxy,
            ISplitTunnelingManager splitTunnelingManager,
            ServiceProxy.ThreatProtection.IThreatProtectionProxy threatProtectionProxy,
            ICertificatesProxy certificatesProxy,
            ILibMooseProxy libMooseProxy,
            ServiceProxy.UserProxySettings.IUserProxySettingsProxy userProxySettingsProxy)
        {
            _processTerminator = processTerminator;
            _openVpnExecutableName = openVpnExecutableName;
            _inprocHostFactory = inprocHostFactory;
            _settingsProxy = settingsProxy;
            _connectionManagerProxy = connectionManagerProxy;
            _sessionProxy = sessionProxy;
            _actionProxy = actionProxy;
            _eventsProxy = eventsProxy;
            _connectionManager = connectionManager;
            _helpDeskProxy = helpDeskProxy;
            _remoteConfigProxy = remoteConfigProxy;
            _serviceChannelStatusProxy = serviceChannelStatusProxy;
            _restartProxy = restartProxy;
            _splitTunnelingProxy = splitTunnelingProxy;
            _splitTunnelingManager = splitTunnelingManager;
            _threatProtectionProxy = threatProtectionProxy;
            _certificatesProxy = certificatesProxy;
            _libMooseProxy = libMooseProxy;
            _userProxySettingsProxy = userProxySettingsProxy;
        }

        /// <summary>
        /// Opens every endpoint on a background task, so Start returns before any host is listening;
        /// a host that fails to open is logged and the hosts after it still open.
        /// </summary>
        public void Start()
        {
            // The returned task is not kept, so Start cannot report when hosting finished or
            // whether it did. The log line at the end of the lambda marks completion.
            Task.Run(() =>
            {
                // This sequence fixes the order in which hosts open and the order in which Stop
                // later disposes them. The calls do not depend on each other, because a failure is
                // only logged.
                AddProxyHost(_connectionManagerProxy, "ConnectionManager");
                AddProxyHost(_settingsProxy, "SettingsManager");
                AddProxyHost(_sessionProxy, "SessionManager");
                AddProxyHost(_actionProxy, "ActionsManager");
                AddProxyHost(_eventsProxy, "EventsManager");
                AddProxyHost(_helpDeskProxy, "HelpDeskManager");
                AddProxyHost(_certificatesProxy, "CertificatesManager");
                AddProxyHost(_remoteConfigProxy, "RemoteConfigManager");
                AddProxyHost(_restartProxy, "RestartManager");
                AddProxyHost(_threatProtectionProxy, "ThreatProtection");
                AddProxyHost(_splitTunnelingProxy, "SplitTunnelingManager");
                AddProxyHost(_serviceChannelStatusProxy, "ServiceChannelStatusManager");
                AddProxyHost(_libMooseProxy, "LibMoose");
                AddProxyHost(_userProxySettingsProxy, "UserProxyManager");
                // Logged even when some hosts failed; each failure appears as its own error entry.
                _log.Info("Service hosts fully initialized");
            });
        }

        public void Stop()
        {
            _log.Info("Stopping service");

            // Wait blocks the calling thread until the adapters are deinitialized. A fault in that
            // task surfaces as an AggregateException, and the steps after it do not run.
            _connectionManager.DeinitializeAdapters().Wait();
            
            // Runs after adapter teardown and before split tunneling is deinitialized.
            _processTerminator.Terminate(_openVpnExecutableName);
            
            _splitTunnelingManager.Deinitialize();

            // Iterating over a ToList copy lets each host be removed from _hosts inside the loop
            // without invalidating the enumerator.
            foreach (var host in _hosts.ToList())
            {
                // Dispose runs before Remove. If Dispose throws, that host stays in the list and
                // the hosts after it are not disposed.
                host.Dispose();
                _hosts.Remove(host);
            }
            _log.Info("Service stopped successfully");
        }

        /// <summary>
        /// Creates an in-process host for one proxy under the shared "lorberel-service" name, with
        /// contractAddress as the per-contract endpoint.
        /// </summary>
        private void AddProxyHost<T>(T proxy, string contractAddress) 
            where T : class
        {
            // Any exception from Create or Open is caught and logged, so one failed endpoint does
            // not stop the others and Start's background task does not fault.
            try
            {
                var host = _inprocHostFactory.Create(proxy, "lorberel-service", contractAddress);
                host.Open();
                // Added only after Open returns, so _hosts never holds a host that failed to open.
                _hosts.Add(host);
            }
            catch (Exception ex)
            {
                _log.Error($"Failed to open service host {contractAddress}: {ex}");
            }
        }
    }
}
