using System;

namespace LorbeRel.Core.Common
{
    public static class Consts
    {
        public const string ServiceConfigurationSection_Settings = "serviceSettings";

        public const string NordlynxAdapterName = "LorbeRelLynx";

        public static readonly TimeSpan BugsnagCrashReportingDefaultTimeout = TimeSpan.FromMinutes(10);
    }
}
