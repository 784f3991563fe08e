/*
 * Decides whether the firewall kill switch should block traffic and applies that choice. It blocks
 * while the persisted setting is enabled or while a connection attempt has turned the switch on.
 * Settings changes, adapter changes, connect start and end, pause, and the MelranexLynx
 * initialize-finished event all go through UpdateKillSwitch. The whitelist sent to the firewall
 * comes from the settings. The whitelisted adapter is held in memory. The connect flag is
 * in-memory state, so it is not persisted; only the kill switch settings are saved.
 */
namespace LorbeRel.Service.InternetKillSwitch
{
    using System.Collections.Generic;
    using System.Linq;
    using Core.Abstract.Log.Logging;
    using Core.Extensions;
    using Core.Vpn;
    using Liberation.Vpn.VPN;
    using Settings;
    using Settings.Models;

    public class InternetKillSwitchSettingsManager
    {
        private readonly FirewallInternetKillSwitch _internetKillSwitch;

        private readonly ISettingsManager _settingsManager;

        /// <summary>
        /// Apps merged into the user's whitelist each time the settings are set, so they stay
        /// allowed whenever the kill switch blocks.
        /// </summary>
        private readonly IEnumerable<string> _whiteListedDefaultApps;

        private readonly ILog _log = LogProvider.GetCurrentClassLogger();

        private string _whiteListedAdapter;

        /// <summary>
        /// True while a connection is being set up, which makes the kill switch block even when the
        /// saved setting is off.
        /// </summary>
        private bool _killswitchForConnect;

        public InternetKillSwitchSettingsManager(FirewallInternetKillSwitch internetKillSwitch, ISettingsManager settingsManager, IVpnConnectionManager vpnConnectionManager, IEnumerable<string> whiteListedDefaultApps, string whiteListedAdapter)
        {
            // The handler is attached in the constructor, so reapplying after initialize starts as
            // soon as this object exists.
            vpnConnectionManager.NordlynxInitializeFinished += OnNordlynxInitializeFinished;
            _internetKillSwitch = internetKillSwitch;
            _settingsManager = settingsManager;
            _whiteListedDefaultApps = whiteListedDefaultApps;
            _whiteListedAdapter = whiteListedAdapter;
        }

        private void OnNordlynxInitializeFinished(object sender, InitializeFinishedEventArgs e)
        {
            var currentVpnTech = _settingsManager.GetVpnTechnology();               
            _log.Info("Reapply killswitch event received. Current adapter: " + currentVpnTech.GetDescription());

            // The event is ignored for every other technology. For MelranexLynx it forces a
            // reapply, so the rules are rebuilt even while blocking is already on.
            if (currentVpnTech == VpnTechnology.MelranexLynx)
            {
                _log.Info("Reapply killswitch for NL adapter");
                UpdateKillSwitch(forceUpdateKillSwitch: true);
            }           
        }

        public void SetInternetKillSwitch(InternetKillSwitchSettings settings)
        {
            // AddWhiteListedApp's result is assigned back, so the merged model is built up across
            // the loop and `settings` itself is not reassigned.
            var model = settings;

            foreach (var app in _whiteListedDefaultApps)
            {
                model = model.AddWhiteListedApp(new AppInfo { Path = app });
            }

            _settingsManager.SetInternetKillSwitchSettings(model);
            // The merged model is passed in, so UpdateKillSwitch uses it directly instead of
            // reading the settings back.
            UpdateKillSwitch(forceUpdateKillSwitch: true, settings: model);
        }

        public void ApplyPreferences()
        {
            UpdateKillSwitch();
        }

        public void ChangeWhitelistedAdapter(string adapter)
        {
            _whiteListedAdapter = adapter;
            // Forced, because the firewall is probably blocking already, and without force the new
            // adapter would not take effect.
            UpdateKillSwitch(forceUpdateKillSwitch: true);
        }

        public void EnableKillSwitchForConnect()
        {
            _killswitchForConnect = true;
            // Not forced: if the firewall already blocks, the existing rules stay in place.
            UpdateKillSwitch();
        }

        public void DisableKillSwitchForConnect()
        {
            _killswitchForConnect = false;
            UpdateKillSwitch();
        }

        private void UpdateKillSwitch(bool forceUpdateKillSwitch = false, InternetKillSwitchSettings settings = null)
        {
            // With no settings passed, the persisted settings are read on every update.
            settings = settings ?? _settingsManager.GetInternetKillSwitchSettings();

            // Example: setting disabled and a connect in progress means the internet is blocked;
            // after DisableKillSwitchForConnect the same call enables it.
            if (settings.IsEnabled || _killswitchForConnect)
            {
                var appPaths = settings.WhitelistApps.Select(el => el.Path).ToList();
                _log.Info($"Disabling internet. Whitelisted apps: {string.Join(", ", appPaths)}. Whitelisted Adapter: {_whiteListedAdapter}");

                _internetKillSwitch.DisableInternet(appPaths, _whiteListedAdapter, forceUpdateKillSwitch);
                return;
            }

            _log.Info("Enabling internet");
            _internetKillSwitch.EnableInternet();
        }

        public void PauseKillSwitch()
        {
            _log.Info("Pausing internet kill switch");
            // This enables the internet directly and leaves the settings and the connect flag
            // unchanged, so UnpauseKillSwitch can work out the right state again.
            _internetKillSwitch.EnableInternet();
        }

        public void UnpauseKillSwitch()
        {
            _log.Info("Unpausing internet kill switch");
            UpdateKillSwitch();
        }        
    }
}
