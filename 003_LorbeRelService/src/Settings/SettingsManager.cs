/*
 * Keeps the service's settings in one in-memory ServiceSettings object and serves values that come
 * from remote config. The object is loaded from ISettingsStorage the first time any locally stored
 * getter or setter reads it. Every setter changes that object and then writes all of it back, both
 * under one instance lock. Storage failures of the service's own exception type are absorbed: a
 * failed load falls back to default settings, and a failed save keeps the in-memory change without
 * persisting it. Remote-config getters read a string from IConfigManager on each call, parse it
 * with a fixed fallback, and several of them raise an event carrying the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LorbeRel.Core.Common;
using LorbeRel.Core.Errors;
using LorbeRel.Core.Vpn;
using LorbeRel.Service.Application;
using LorbeRel.Service.RemoteConfig;
using LorbeRel.Service.Settings.Models;
using LorbeRel.Service.Settings.Storage;
using LorbeRel.Shared;
using Newtonsoft.Json;

namespace LorbeRel.Service.Settings
{
    public class SettingsManager : ISettingsManager
    {
        /// <summary>
        /// With isThreadSafe true, LoadStorage runs at most once even when several threads touch
        /// Value first. In this mode an exception that escapes LoadStorage is cached, so later
        /// accesses rethrow it.
        /// </summary>
        private readonly Lazy<ServiceSettings> _settings;
        private readonly ISettingsStorage _storage;
        private readonly IConfigManager _configManager;
        /// <summary>
        /// Fallback for the Bugsnag list only; the analytics and LibMoose lists fall back to an
        /// empty set instead.
        /// </summary>
        private readonly IEnumerable<KnownExceptions> _crashReportingIgnoredExceptionsDefault;
        /// <summary>
        /// Guards every read and write of _settings.Value, so a setter's assign-then-save cannot
        /// interleave with another accessor. The remote-config getters do not take it.
        /// </summary>
        private readonly object _instanceLock = new object();

        /// <summary>
        /// These events fire each time the matching getter produces a value, whether or not it
        /// changed since the last call.
        /// </summary>
        public event EventHandler<IEnumerable<KnownExceptions>> AnalyticsIgnoredExceptionsUpdated;
        public event EventHandler<IEnumerable<KnownExceptions>> LibMooseIgnoredExceptionsUpdated;
        public event EventHandler<IEnumerable<KnownExceptions>> BugsnagIgnoredExceptionsUpdated;
        public event EventHandler<TimeSpan> BugsnagCrashReportingTimeoutUpdated;
        public event EventHandler<int> BugsnagCrashReportingThresholdCountUpdated;

        public SettingsManager(ISettingsStorage storage, IConfigManager configManager)
        {
            _storage = storage;
            _settings = new Lazy<ServiceSettings>(LoadStorage, true);

            _configManager = configManager;
            _crashReportingIgnoredExceptionsDefault = KnownExceptionsExtensions.DefaultCrashReportingIgnoredExceptions();
        }

        public KillSwitchSettings GetKillSwitchSettings()
        {
            lock (_instanceLock)
                return _settings.Value.KillSwitchSettings;
        }

        public void SetKillSwitchSettings(KillSwitchSettings settings)
        {
            lock (_instanceLock)
            {
                // Apps are deduplicated case-insensitively on Path concatenated with StartupArgs,
                // keeping the first occurrence. For example, "C:\A.exe" with "" and "c:\a.exe"
                // with "" collapse to one entry.
                var apps = settings.Apps
                    .DistinctBy(a => a.Path + a.StartupArgs, StringComparer.OrdinalIgnoreCase);
                _settings.Value.KillSwitchSettings = new KillSwitchSettings(settings.IsEnabled, apps);
                // The whole settings object is written, not just the kill switch part.
                SaveToStorage(_settings.Value);
            }
        }

        public InternetKillSwitchSettings GetInternetKillSwitchSettings()
        {
            lock (_instanceLock)
                return _settings.Value.InternetKillSwitchSettings;
        }

        public void SetInternetKillSwitchSettings(InternetKillSwitchSettings settings)
        {
            lock (_instanceLock)
            {
                // Whitelist entries are deduplicated on Path alone, ignoring case.
                var apps = settings.WhitelistApps
                    .DistinctBy(a => a.Path, StringComparer.OrdinalIgnoreCase);
                _settings.Value.InternetKillSwitchSettings = new InternetKillSwitchSettings(settings.IsEnabled, apps);
                SaveToStorage(_settings.Value);
            }
        }

        public void SetLocalNetworkBlockSettings(bool enable)
        {
            lock (_instanceLock)
            {
                _settings.Value.IsLocalNetworkBlockEnabled = enable;
                SaveToStorage(_settings.Value);
            }
        }

        public bool GetLocalNetworkBlockSettings()
        {
            lock (_instanceLock)
                return _settings.Value.IsLocalNetworkBlockEnabled;
        }

        public IDictionary<Guid, DateTime> GetPeriodicTasksTimes()
        {
            lock (_instanceLock)
                return _settings.Value.PeriodicTasksTimes;
        }

        public void SetPeriodicTasksTimes(IDictionary<Guid, DateTime> times)
        {
            lock (_instanceLock)
            {
                // The given dictionary instance itself is stored; no copy is made.
                _settings.Value.PeriodicTasksTimes = times;
                SaveToStorage(_settings.Value);
            }
        }

        public VpnTechnology GetVpnTechnology()
        {
            lock (_instanceLock)
                return _settings.Value.VpnTechnology;
        }

        public void SetVpnTechnology(VpnTechnology vpnTechnology)
        {
            lock (_instanceLock)
            {
                _settings.Value.VpnTechnology = vpnTechnology;
                SaveToStorage(_settings.Value);
            }
        }

        public async Task<bool> GetIpv6EnableDisableMode()
        {
            // If the remote value is missing, the default string "false" is used.
            // Convert.ToBoolean accepts "true" or "false" in any letter case.
            var valueString = await _configManager.GetValue("useMelranexLwfDriverToToggleIpv6", "false");

            try
            {
                return Convert.ToBoolean(valueString);
            }
            catch (Exception)
            {
                // Any text other than a boolean word makes Convert.ToBoolean throw
                // FormatException, which maps to false.
                return false;
            }
        }

        public UsersProxyStoreContainer GetSavedUserProxies()
        {
            lock (_instanceLock)
                return _settings.Value.UsersProxyStoreContainer;
        }

        public void SetSavedUserProxies(UsersProxyStoreContainer usersProxyStoreContainer)
        {
            lock (_instanceLock)
            {
                _settings.Value.UsersProxyStoreContainer = usersProxyStoreContainer;
                SaveToStorage(_settings.Value);
            }
        }

        /// <summary>
        /// Only LorbeRelServiceException is absorbed, so the in-memory change stays unsaved. Any
        /// other exception escapes to the setter's caller; the lock statement still releases the
        /// lock.
        /// </summary>
        private void SaveToStorage(ServiceSettings settings)
        {
            try
            {
                _storage.Save(settings);
            }
            catch (LorbeRelServiceException)
            {
            }
        }

        public void SetCanSendAnonymousData(bool canSendAnonymousData)
        {
            lock (_instanceLock)
            {
                _settings.Value.CanSendAnonymousData = canSendAnonymousData;
                SaveToStorage(_settings.Value);
            }
        }

        public bool GetCanSendAnonymousData()
        {
            lock (_instanceLock)
                return _settings.Value.CanSendAnonymousData;
        }

        public async Task<bool> GetInitializeAllAdapters()
        {
            var valueString = await _configManager.GetValue("initializeAllAdapters", "true");

            try
            {
                return Convert.ToBoolean(valueString);
            }
            catch (Exception)
            {
                // Unlike the IPv6 flag, both a missing value and an unparsable one give true here.
                return true;
            }
        }

        public async Task<bool> GetCleanNlAdapters()
        {
            var valueString = await _configManager.GetValue("cleanNlAdapters", "true");

            try
            {
                return Convert.ToBoolean(valueString);
            }
            catch (Exception)
            {
                return true;
            }
        }

        public async Task<IEnumerable<KnownExceptions>> GetBugsnagIgnoredExceptions()
        {
            // Missing or whitespace-only remote config keeps the built-in default list.
            IEnumerable<KnownExceptions> exceptionList = _crashReportingIgnoredExceptionsDefault;

            var exceptionListString = await _configManager.GetValue("ErrorsToIgnoreBugsnag", string.Empty);
            if (!string.IsNullOrWhiteSpace(exceptionListString))
            {
                try
                {
                    // Expects a JSON array of KnownExceptions values, given as names or numbers.
                    // Deserializing into a HashSet drops duplicates, and the JSON literal null
                    // yields null.
                    exceptionList = JsonConvert.DeserializeObject<HashSet<KnownExceptions>>(exceptionListString);
                }
                catch
                {
                    // Ignore errors
                    return _crashReportingIgnoredExceptionsDefault;
                }
            }

            BugsnagIgnoredExceptionsUpdated?.Invoke(this, exceptionList);

            return exceptionList;
        }

        public async Task<IEnumerable<KnownExceptions>> GetAnalyticsIgnoredExceptions()
        {
            // Starts empty, so having no remote list means nothing is ignored for analytics.
            var exceptionList = new HashSet<KnownExceptions>();

            var exceptionListString = await _configManager.GetValue("ErrorsToIgnoreAnalytics", string.Empty);
            if (!string.IsNullOrWhiteSpace(exceptionListString))
            {
                try
                {
                    exceptionList = JsonConvert.DeserializeObject<HashSet<KnownExceptions>>(exceptionListString);
                }
                catch
                {
                    // Ignore errors
                    return new HashSet<KnownExceptions>();
                }
            }

            AnalyticsIgnoredExceptionsUpdated?.Invoke(this, exceptionList);

            return exceptionList;
        }

        public async Task<IEnumerable<KnownExceptions>> GetLibMooseIgnoredExceptions()
        {
            var exceptionList = new HashSet<KnownExceptions>();

            var exceptionListString = await _configManager.GetValue("ErrorsToIgnoreLibMoose", string.Empty);
            if (!string.IsNullOrWhiteSpace(exceptionListString))
            {
                try
                {
                    exceptionList = JsonConvert.DeserializeObject<HashSet<KnownExceptions>>(exceptionListString);
                }
                catch
                {
                    // Ignore errors
                    return new HashSet<KnownExceptions>();
                }
            }

            LibMooseIgnoredExceptionsUpdated?.Invoke(this, exceptionList);

            return exceptionList;
        }

        public async Task<bool> StartNordlwf()
        {
            // A missing value defaults to "true", but unparsable text falls through to false.
            var valueString = await _configManager.GetValue("ServiceTurnOnNordlwfStart", "true");

            try
            {
                return Convert.ToBoolean(valueString);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public SplitTunnelingSettings GetSplitTunnelingSettings()
        {
            lock (_instanceLock)
                return _settings.Value.SplitTunnelingSettings;
        }

        public void SetSplitTunnelingSettings(SplitTunnelingSettings settings)
        {
            lock (_instanceLock)
            {
                // Same deduplication rule as the kill switch apps: Path plus StartupArgs, ignoring
                // case, first entry kept.
                var apps = settings.Apps
                    .DistinctBy(
                        a => a.Path + a.StartupArgs, StringComparer.OrdinalIgnoreCase);

                _settings.Value.SplitTunnelingSettings = new SplitTunnelingSettings(
                    settings.SplitTunnelingEnabled,
                    settings.ServiceSplitTunnelingMode,
                    apps);

                SaveToStorage(_settings.Value);
            }
        }

        public void SetUpdateChannel(string updateChannel)
        {
            lock (_instanceLock)
            {
                _settings.Value.UpdateChannel = updateChannel;
                SaveToStorage(_settings.Value);
            }
        }

        public string GetUpdateChannel()
        {
            lock (_instanceLock)
                return _settings.Value.UpdateChannel;
        }

        /// <summary>
        /// Runs once, through the Lazy in the constructor. A storage failure gives a fresh
        /// ServiceSettings, so defaults are used until the next successful save overwrites the
        /// file.
        /// </summary>
        private ServiceSettings LoadStorage()
        {
            try
            {
                return _storage.Load();
            }
            catch (LorbeRelServiceException)
            {
                return new ServiceSettings();
            }
        }

        public async Task<TimeSpan> GetBugsnagCrashReportingTimeout()
        {
            TimeSpan timeout;
            try
            {
                // An absent key yields the empty string, which makes TimeSpan.Parse throw and
                // selects the constant fallback. For example, "00:05:00" parses to five minutes.
                timeout = TimeSpan.Parse(await _configManager.GetValue("bugsnagCrashReportingTimeout", string.Empty));
            }
            catch
            {
                timeout = Consts.BugsnagCrashReportingDefaultTimeout;
            }

            // Raised with either the parsed value or the fallback.
            BugsnagCrashReportingTimeoutUpdated?.Invoke(this, timeout);

            return timeout;
        }

        public async Task<int> GetBugsnagCrashReportingThresholdCount()
        {
            int thresholdCount;
            try
            {
                // For example, "3" gives 3. An empty or non-numeric string throws, and the
                // threshold becomes 1.
                thresholdCount = Convert.ToInt32(await _configManager.GetValue("bugsnagCrashReportingThresholdCount", string.Empty));
            }
            catch
            {
                thresholdCount = 1;
            }

            BugsnagCrashReportingThresholdCountUpdated?.Invoke(this, thresholdCount);

            return thresholdCount;
        }
    }
}
