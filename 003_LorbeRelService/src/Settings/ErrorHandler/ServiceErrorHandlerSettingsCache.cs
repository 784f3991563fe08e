/*
 * Holds the latest error-handling settings in one lazily created, process-wide instance, so they
 * can be read without a settings manager. Values arrive through the Set methods and are stored by
 * reference. The getters wrap the current field in an already-completed task, which gives callers
 * the same awaitable IServiceErrorHandlerSettings surface as ServiceErrorHandlerSettings. Until
 * the first update, the exception lists are empty, the timeout is TimeSpan.Zero and the threshold
 * is 0.
 */
using LorbeRel.Core.Errors;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LorbeRel.Core.Interfaces.Settings;

namespace  LorbeRel.Service.Settings.ErrorHandler;

public sealed class ServiceErrorHandlerSettingsCache : IServiceErrorHandlerSettings
{
    /// <summary>
    /// In its default mode, Lazy&lt;T&gt; builds the instance once even if several threads read
    /// Instance at the same time. The private constructor keeps this the only instance.
    /// </summary>
    private static readonly Lazy<ServiceErrorHandlerSettingsCache> _lazy = new(() => new ServiceErrorHandlerSettingsCache());

    public static ServiceErrorHandlerSettingsCache Instance => _lazy.Value;

    private IEnumerable<KnownExceptions> _crashReportingIgnoredExceptions;
    private IEnumerable<KnownExceptions> _analyticsIgnoredExceptions;
    private IEnumerable<KnownExceptions> _libMooseIgnoredExceptions;
    private TimeSpan _bugsnagCrashReportingTimeout;
    private int _bugsnagCrashReportingThresholdCount;
    
    private ServiceErrorHandlerSettingsCache()
    {
        _crashReportingIgnoredExceptions = new HashSet<KnownExceptions>();
        _analyticsIgnoredExceptions = new HashSet<KnownExceptions>();
        _libMooseIgnoredExceptions = new HashSet<KnownExceptions>();
        _bugsnagCrashReportingTimeout = default;
        _bugsnagCrashReportingThresholdCount = 0;
    }

    public bool CanSendAnonymousData { get; private set; }

    public void SetCanSendAnonymousData(bool canSendAnonymousData)
    {
        CanSendAnonymousData = canSendAnonymousData;
    }

    public Task<IEnumerable<KnownExceptions>> GetCrashReportingIgnoredExceptions()
    {
        // Task.FromResult returns an already-completed task, so awaiting it continues
        // synchronously with the current field value.
        return Task.FromResult(_crashReportingIgnoredExceptions);
    }

    public Task<IEnumerable<KnownExceptions>> GetAnalyticsIgnoredExceptions()
    {
        return Task.FromResult(_analyticsIgnoredExceptions);
    }

    public Task<IEnumerable<KnownExceptions>> GetLibMooseIgnoredExceptions()
    {
        return Task.FromResult(_libMooseIgnoredExceptions);
    }

    public Task<TimeSpan> GetBugsnagCrashReportingTimeout()
    {
        return Task.FromResult(_bugsnagCrashReportingTimeout);
    }

    public Task<int> GetBugsnagCrashReportingThresholdCount()
    {
        return Task.FromResult(_bugsnagCrashReportingThresholdCount);
    }

    public void SetBugsnagCrashReportingThresholdCount(int value)
    {
        _bugsnagCrashReportingThresholdCount = value;
    }

    public void SetBugsnagCrashReportingTimeout(TimeSpan value)
    {
        _bugsnagCrashReportingTimeout = value;
    }

    public string DeviceId { get; private set; }

    public void SetDeviceId(string deviceId)
    {
        DeviceId = deviceId;
    }

    /// <summary>
    /// Replaces the reference wholesale. Passing null makes the matching getter complete with null
    /// rather than an empty set.
    /// </summary>
    public void SetExceptionsToIgnoreFromCrashReporting(IEnumerable<KnownExceptions> exceptions)
    {
        _crashReportingIgnoredExceptions = exceptions;
    }

    public void SetAnalyticsIgnoredExceptions(IEnumerable<KnownExceptions> exceptions)
    {
        _analyticsIgnoredExceptions = exceptions;
    }

    public void SetLibMooseIgnoredExceptions(IEnumerable<KnownExceptions> exceptions)
    {
        _libMooseIgnoredExceptions = exceptions;
    }
}
