/*
 * Exposes the crash reporting API key from shared resources.
 */
namespace LorbeRel.Service.Resources
{
    using LorbeRel.Resources.Properties;

    public static class ServiceConsts
    {
        public static readonly string CrashReportingApiKey = ConstResources.CrashReportingApiKey;
    }
}
