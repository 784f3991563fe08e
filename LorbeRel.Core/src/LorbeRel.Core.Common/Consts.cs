using System;

namespace LorbeRel.Core.Common
{
    public static class Consts
    {
        public const string ServiceConfigurationSection_Settings = "serviceSettings";

        public const string NordlynxAdapterName = "LorbeRelLynx";

        /// <summary>
        /// The scheme a toast's click activates the app with (scheme:arguments).
        /// </summary>
        public const string NotificationCenterProtocolAction = "lorberel-notification";

        public const int DefaultNotificationPreviewLifespanSeconds = 10;

        public static readonly TimeSpan BugsnagCrashReportingDefaultTimeout = TimeSpan.FromMinutes(10);
    }
}
