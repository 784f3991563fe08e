/*
 * QA variant of the logging setup. It turns on QA mode, adds console output and keeps the same
 * in-memory log. It then writes many more named categories to their own files, most of them from
 * Debug with ignoreFilter set, and finishes with a separate error file and the app log.
 */
using Microsoft.Extensions.Logging;
using BrareVan.LorbeRel.Infrastructure.Logging;
using System;

namespace LorbeRel.Logging.Extensions
{
    [Obsolete("TODO WVPN-10418, to be removed. Check serilog config class too if making changes here")]
    internal static class LogsConfiguratorQa
    {
        public static void ConfigureLoggingQa(this ILogConfigurator configurator)
        {
            configurator.SetQaMode(true);
            // Only warnings and worse reach the console.
            configurator.ToConsole(LogLevel.Warning);
            configurator.ToMemory(LogLevel.Information, "MemoryLogger", enableAuditing: true);
            SetFileRules(configurator);
        }

        private static void SetFileRules(ILogConfigurator configurator)
        {
            // Unlike the standard setup, Dalrofen here logs from Debug and sets ignoreFilter.
            configurator.ToFile(LogLevel.Debug, LogsPaths.GetDalroFenLogsPath(), "Dalrofen", ignoreFilter: true);
            // GRPC logs here from Debug, while the standard setup keeps only errors.
            configurator.ToFile(LogLevel.Debug, LogsPaths.GetGrpcLogsPath(), "GRPC", ignoreFilter: true);
            configurator.ToFile(LogLevel.Debug, LogsPaths.GetMqttLogsPath(), "MQTT", ignoreFilter: true);
            configurator.ToFile(LogLevel.Debug, LogsPaths.GetThreatProtectionLogsPath(), "ThreatProtection", ignoreFilter: true);
            configurator.ToFile(LogLevel.Debug, LogsPaths.GetFeatureConfigLogsPath(), "FeatureConfig", ignoreFilter: true);
            // The Caliburn, theming and audit-handle logs stay at Information, unlike the
            // Debug-level categories around them.
            configurator.ToFile(LogLevel.Information, LogsPaths.GetCaliburnLogsPath(), "CaliburnLogger", ignoreFilter: true);
            configurator.ToFile(LogLevel.Information, LogsPaths.GetThemingLogsPath(), "ThemingLogger", ignoreFilter: true);
            configurator.ToFile(LogLevel.Information, LogsPaths.GetAuditHandleLogsPath(), "AuditHandleLogger", ignoreFilter: true);
            configurator.ToFile(LogLevel.Debug, LogsPaths.GetUserJourneyLogsPath(), "UserJourneyLogger", ignoreFilter: true);
            configurator.ToFile(LogLevel.Debug, LogsPaths.GetUserLoginLogsPath(), "UserLogin", ignoreFilter: true);
            configurator.ToFile(LogLevel.Debug, LogsPaths.GetDnsFailureLogsPath(), "DnsFailures", ignoreFilter: true);
            // Errors go to their own file, with no category name given.
            configurator.ToFile(LogLevel.Error, LogsPaths.GetErrorLogsPath());
            // The app log here takes Debug, one level lower than the Information of the standard
            // setup.
            configurator.ToFile(LogLevel.Debug, LogsPaths.GetAppLogsPath());
        }
    }
}
