/*
 * Keeps the process-wide ServiceErrorHandlerSettingsCache in step with the settings manager, while
 * reads here go straight to the manager. The constructor seeds the cache's anonymous-data flag,
 * then subscribes one handler per update event, and each handler copies the new value into the
 * cache. The getters query the settings manager rather than the cache, so the cache only holds
 * what the manager last reported or what was set through this class. Setters write to both stores.
 * Every instance shares the same cache singleton, so the last write from any instance wins.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LorbeRel.Core.Errors;
using LorbeRel.Core.Interfaces.Settings;
using LorbeRel.Service.Settings.Storage;

namespace LorbeRel.Service.Settings.ErrorHandler;

public class ServiceErrorHandlerSettings : IServiceErrorHandlerSettings
{
    private readonly ServiceErrorHandlerSettingsCache _cache;
    private readonly ISettingsManager _settingsManager;

    public ServiceErrorHandlerSettings(ISettingsManager settingsManager)
    {
        _settingsManager = settingsManager;
        _cache = ServiceErrorHandlerSettingsCache.Instance;
        // The cache gets this flag once, here. Later changes reach the cache only through
        // SetCanSendAnonymousData on this class, because no update event is subscribed for this
        // flag.
        _cache.SetCanSendAnonymousData(settingsManager.GetCanSendAnonymousData());
        _settingsManager.LibMooseIgnoredExceptionsUpdated += LibMooseIgnoredExceptionsUpdated;
        _settingsManager.AnalyticsIgnoredExceptionsUpdated += AnalyticsIgnoredExceptionsUpdated;
        _settingsManager.BugsnagIgnoredExceptionsUpdated += BugsnagIgnoredExceptionsUpdated;
        _settingsManager.BugsnagCrashReportingTimeoutUpdated += BugsnagCrashReportingTimeoutUpdated;
        _settingsManager.BugsnagCrashReportingThresholdCountUpdated += BugsnagCrashReportingThresholdCountUpdated;
        _settingsManager.GetBugsnagIgnoredExceptions();
        _settingsManager.GetAnalyticsIgnoredExceptions();
        _settingsManager.GetBugsnagCrashReportingTimeout();
        _settingsManager.GetBugsnagCrashReportingThresholdCount();
    }

    /// <summary>
    /// Reads the settings manager on each access instead of the cached copy.
    /// </summary>
    public bool CanSendAnonymousData => _settingsManager.GetCanSendAnonymousData();

    public void SetCanSendAnonymousData(bool canSendAnonymousData)
    {
        _settingsManager.SetCanSendAnonymousData(canSendAnonymousData);
        _cache.SetCanSendAnonymousData(canSendAnonymousData);
    }

    public Task<IEnumerable<KnownExceptions>> GetCrashReportingIgnoredExceptions()
    {
        return _settingsManager.GetBugsnagIgnoredExceptions();
    }

    public Task<IEnumerable<KnownExceptions>> GetAnalyticsIgnoredExceptions()
    {
        return _settingsManager.GetAnalyticsIgnoredExceptions();
    }

    /// <summary>
    /// Unlike the sibling getters, this awaits the manager's task instead of returning it directly,
    /// and the caller receives the same result.
    /// </summary>
    public async Task<IEnumerable<KnownExceptions>> GetLibMooseIgnoredExceptions()
    {
        return await _settingsManager.GetLibMooseIgnoredExceptions();
    }

    public Task<TimeSpan> GetBugsnagCrashReportingTimeout()
    {
        return _settingsManager.GetBugsnagCrashReportingTimeout();
    }

    public Task<int> GetBugsnagCrashReportingThresholdCount()
    {
        return _settingsManager.GetBugsnagCrashReportingThresholdCount();
    }

    public string DeviceId { get; private set; }

    /// <summary>
    /// The value is kept on this instance and mirrored into the shared cache. The settings manager
    /// is not involved.
    /// </summary>
    public void SetDeviceId(string deviceId)
    {
        DeviceId = deviceId;
        _cache.SetDeviceId(deviceId);
    }

    private void BugsnagIgnoredExceptionsUpdated(object sender, IEnumerable<KnownExceptions> e)
    {
        _cache.SetExceptionsToIgnoreFromCrashReporting(e);
    }

    private void AnalyticsIgnoredExceptionsUpdated(object sender, IEnumerable<KnownExceptions> e)
    {
        _cache.SetAnalyticsIgnoredExceptions(e);
    }

    private void LibMooseIgnoredExceptionsUpdated(object sender, IEnumerable<KnownExceptions> e)
    {
        _cache.SetLibMooseIgnoredExceptions(e);
    }

    private void BugsnagCrashReportingTimeoutUpdated(object sender, TimeSpan e)
    {
        _cache.SetBugsnagCrashReportingTimeout(e);
    }
        
    private void BugsnagCrashReportingThresholdCountUpdated(object sender, int e)
    {
        _cache.SetBugsnagCrashReportingThresholdCount(e);
    }
}
