/*
 * Starts the service: it logs the version and OS, applies the kill-switch, local-network and VPN
 * technology preferences, checks the driver and starts the template update timer. It also wires
 * two handlers that run later. One asks the kill-switch settings manager to terminate apps when
 * the VPN drops with no second connection. The other tries to disconnect and then terminates the
 * two configured processes when an unhandled exception reaches the app domain. Start should run
 * once, because a second call attaches each handler again.
 */
using Autofac;
using Liberation.OS.Processing;
using Liberation.Vpn.VPN;
using LorbeRel.Core.Abstract.Log.Logging;
using LorbeRel.Service.HealthCheck;
using LorbeRel.Service.InternetKillSwitch;
using LorbeRel.Service.KillSwitch;
using LorbeRel.Service.LocalNetworking;
using LorbeRel.Service.OpenVpn.ConfigTemplate.Update;
using LorbeRel.Service.VpnInitializer;
using Liberation.SplitTunneling;

namespace LorbeRel.Service.Application
{
    public class Bootstrapper
    {
        private readonly ILog _log = LogProvider.GetCurrentClassLogger();
        private readonly VpnConnectionManager _vpnConnectionManager;
        private readonly InternetKillSwitchSettingsManager _internetKillSwitchSettingsManager;
        private readonly LocalNetworkBlockSettingsManager _localNetworkBlockSettingsManager;
        private readonly KillSwitchSettingsManager _killSwitchSettingsManager;
        private readonly VpnTechnologySettingsManager _vpnTechnologySettingsManager;
        private readonly ProcessTerminator _processTerminator;
        private readonly OpenVpnConfigTemplatesUpdateTimer _openVpnConfigTemplatesUpdateTimer;
        private readonly DriverHealthCheck _driverHealthCheck;
        private readonly ISplitTunnelingManager _splitTunnelingManager;
        /// <summary>
        /// These are the process names passed to the terminator after an unhandled exception.
        /// </summary>
        private readonly string _openVpnExecutableName;
        private readonly string _clientApplicationName;

        public Bootstrapper(
            VpnConnectionManager vpnConnectionManager,
            InternetKillSwitchSettingsManager internetKillSwitchSettingsManager,
            LocalNetworkBlockSettingsManager localNetworkBlockSettingsManager,
            KillSwitchSettingsManager killSwitchSettingsManager,
            VpnTechnologySettingsManager vpnTechnologySettingsManager,
            ProcessTerminator processTerminator,
            OpenVpnConfigTemplatesUpdateTimer openVpnConfigTemplatesUpdateTimer,
            DriverHealthCheck driverHealthCheck,
            ISplitTunnelingManager splitTunnelingManager,
            string openVpnExecutableName,
            string clientApplicationName
        )
        {
            _vpnConnectionManager = vpnConnectionManager;
            _internetKillSwitchSettingsManager = internetKillSwitchSettingsManager;
            _localNetworkBlockSettingsManager = localNetworkBlockSettingsManager;
            _killSwitchSettingsManager = killSwitchSettingsManager;
            _vpnTechnologySettingsManager = vpnTechnologySettingsManager;
            _processTerminator = processTerminator;
            _openVpnConfigTemplatesUpdateTimer = openVpnConfigTemplatesUpdateTimer;
            _driverHealthCheck = driverHealthCheck;
            _splitTunnelingManager = splitTunnelingManager;
            _openVpnExecutableName = openVpnExecutableName;
            _clientApplicationName = clientApplicationName;
        }

        public void Start()
        {
            _log.Info($"= Booting lorberel-service version: {AppConfig.AppVersion} " +
                      $"os: {System.Environment.OSVersion.VersionString} {AppConfig.OsBits} bit =");

            // The variable is set at process scope, so this process sees it and so do child
            // processes started after this line.
            System.Environment.SetEnvironmentVariable("IV_UI_VER", "LorbeRel_Windows_" + AppConfig.AppVersion);
            // The handler is hooked before the rest of start-up, so an unhandled exception from a
            // later step can still trigger the disconnect and the process cleanup.
            System.AppDomain.CurrentDomain.UnhandledException += DisableVpnServices;

            _internetKillSwitchSettingsManager.ApplyPreferences();
            _localNetworkBlockSettingsManager.ApplyPreferences();

            _vpnTechnologySettingsManager.ApplyPreferences();

            // The returned task is not awaited, so Start goes on without waiting for the check to
            // finish.
            _driverHealthCheck.NordlwfHealthCheck();

            _vpnConnectionManager.StatusChanged += TerminateAppsOnDisconnect;
            _openVpnConfigTemplatesUpdateTimer.Start();
        }

        private void TerminateAppsOnDisconnect(object sender, VpnStatusChangedEventArgs e)
        {
            // For example, Disconnected with SecondConnection set is ignored, while Error or
            // Disconnected with no second connection leads to the termination call.
            if (e.Status.State == VpnState.Disconnected || e.Status.State == VpnState.Error)
            {
                if (e.Status.SecondConnection == null)
                {
                    _killSwitchSettingsManager.TerminateAppsIfEnabled();
                }
            }
        }

        /// <summary>
        /// It is declared async void to fit the event handler signature. A failed disconnect is
        /// logged and swallowed so that both process terminations below still run.
        /// </summary>
        private async void DisableVpnServices(object sender, System.UnhandledExceptionEventArgs e)
        {
            try
            {
                await _vpnConnectionManager.Disconnect();
            }
            catch (System.Exception ex)
            {
                _log.Error($"Disconnect failed {ex}");
            }
            
            _processTerminator.Terminate(_openVpnExecutableName);
            _processTerminator.Terminate(_clientApplicationName);
        }
    }
}
