/*
 * Declares the service's settings store. Synchronous get and set pairs cover the kill switch,
 * internet kill switch, local network blocking, periodic task times, VPN technology, saved user
 * proxies, anonymous-data consent, split tunneling and update channel. Asynchronous getters serve
 * values such as the ignored exception lists and the crash-reporting timeout and threshold count.
 * Events announce new ignored exception lists and new crash-reporting timeout and threshold
 * values.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LorbeRel.Core.Errors;
using LorbeRel.Core.Vpn;
using LorbeRel.Service.Settings.Models;

namespace LorbeRel.Service.Settings
{
    public interface ISettingsManager
    {
        /// <summary>
        /// Each of these events carries the new list of exception kinds.
        /// </summary>
        event EventHandler<IEnumerable<KnownExceptions>> AnalyticsIgnoredExceptionsUpdated;

        event EventHandler<IEnumerable<KnownExceptions>> LibMooseIgnoredExceptionsUpdated;

        event EventHandler<IEnumerable<KnownExceptions>> BugsnagIgnoredExceptionsUpdated;

        event EventHandler<TimeSpan> BugsnagCrashReportingTimeoutUpdated;

        event EventHandler<int> BugsnagCrashReportingThresholdCountUpdated;

        KillSwitchSettings GetKillSwitchSettings();

        void SetKillSwitchSettings(KillSwitchSettings settings);

        InternetKillSwitchSettings GetInternetKillSwitchSettings();

        void SetInternetKillSwitchSettings(InternetKillSwitchSettings settings);

        void SetLocalNetworkBlockSettings(bool enable);

        bool GetLocalNetworkBlockSettings();

        /// <summary>
        /// Maps each periodic task's Guid to a stored time.
        /// </summary>
        IDictionary<Guid, DateTime> GetPeriodicTasksTimes();

        void SetPeriodicTasksTimes(IDictionary<Guid, DateTime> times);

        VpnTechnology GetVpnTechnology();

        void SetVpnTechnology(VpnTechnology vpnTechnology);

        /// <summary>
        /// Returns the container of per-user saved proxies kept with the other settings.
        /// </summary>
        UsersProxyStoreContainer GetSavedUserProxies();

        void SetSavedUserProxies(UsersProxyStoreContainer usersProxyStoreContainer);

        void SetCanSendAnonymousData(bool canSendAnonymousData);

        bool GetCanSendAnonymousData();

        Task<bool> GetIpv6EnableDisableMode();

        Task<bool> GetInitializeAllAdapters();

        Task<bool> GetCleanNlAdapters();

        Task<IEnumerable<KnownExceptions>> GetBugsnagIgnoredExceptions();

        Task<IEnumerable<KnownExceptions>> GetAnalyticsIgnoredExceptions();

        Task<IEnumerable<KnownExceptions>> GetLibMooseIgnoredExceptions();

        Task<bool> StartNordlwf();

        SplitTunnelingSettings GetSplitTunnelingSettings();

        void SetSplitTunnelingSettings(SplitTunnelingSettings settings);

        void SetUpdateChannel(string updateChannel);

        string GetUpdateChannel();

        Task<TimeSpan> GetBugsnagCrashReportingTimeout();

        Task<int> GetBugsnagCrashReportingThresholdCount();
    }
}
