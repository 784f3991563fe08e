using System;
using System.Configuration;

namespace LorbeRel.Resources.Properties
{
    /// <summary>
    /// Endpoints and keys, read from the running program's appSettings (key LorbeRel.&lt;name&gt;).
    /// The defaults point at this machine; there are no real keys.
    /// </summary>
    public static class ConstResources
    {
        public static string CrashReportingApiKey => Setting(nameof(CrashReportingApiKey), string.Empty);

        public static string CrashReportingUrl => Setting(nameof(CrashReportingUrl), "http://localhost/crashreporting/");

        /// <summary>Domains for API requests, separated by ';'.</summary>
        public static string ResiliencyUrlList => Setting(nameof(ResiliencyUrlList), "localhost");

        /// <summary>Domains for downloads, separated by ';'.</summary>
        public static string ResiliencyDownloadUrlList => Setting(nameof(ResiliencyDownloadUrlList), "localhost");

        public static string HelpDeskUrl => Setting(nameof(HelpDeskUrl), "http://localhost/helpdesk/");

        public static string AnalyticsUrl => Setting(nameof(AnalyticsUrl), "http://localhost/analytics/");

        /// <summary>The product's DNS servers, separated by ';'.</summary>
        public static string DnsHosts => Setting(nameof(DnsHosts), "127.0.0.1");

        public static string RemoteSettingsLocation => Setting(nameof(RemoteSettingsLocation), "/configs/remote.json");

        private static string Setting(string name, string defaultValue)
        {
            try
            {
                return ConfigurationManager.AppSettings["LorbeRel." + name] ?? defaultValue;
            }
            catch (ConfigurationException)
            {
                return defaultValue;
            }
        }
    }
}
