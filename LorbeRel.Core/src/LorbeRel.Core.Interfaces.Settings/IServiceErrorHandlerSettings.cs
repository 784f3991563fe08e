/*
 * Declares the settings that error handling reads. Anonymous-data consent and the device id each
 * come with a setter. Asynchronous getters return the exceptions to ignore for crash reporting,
 * analytics and LibMoose, plus the crash-reporting timeout and threshold count.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LorbeRel.Core.Errors;

namespace LorbeRel.Core.Interfaces.Settings
{
    public interface IServiceErrorHandlerSettings
    {
        bool CanSendAnonymousData { get; }

        void SetCanSendAnonymousData(bool canSendAnonymousData);

        Task<IEnumerable<KnownExceptions>> GetCrashReportingIgnoredExceptions();

        Task<IEnumerable<KnownExceptions>> GetAnalyticsIgnoredExceptions();

        Task<IEnumerable<KnownExceptions>> GetLibMooseIgnoredExceptions();

        Task<TimeSpan> GetBugsnagCrashReportingTimeout();

        Task<int> GetBugsnagCrashReportingThresholdCount();

        string DeviceId { get; }

        void SetDeviceId(string deviceId);
    }
}
