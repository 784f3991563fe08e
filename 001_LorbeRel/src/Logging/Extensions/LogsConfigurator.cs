/*
 * Sets up the standard logging targets: an in-memory log at Information with auditing, then file
 * logs for two named categories and the app log.
 */
using Microsoft.Extensions.Logging;
using BrareVan.LorbeRel.Infrastructure.Logging;
using System;

namespace LorbeRel.Logging.Extensions
{
    [Obsolete("TODO WVPN-10418, to be removed. Check serilog config class too if making changes here")]
    internal static class LogsConfigurator
    {
        public static void ConfigureLogging(this ILogConfigurator configurator)
        {
            configurator.ToMemory(LogLevel.Information, "MemoryLogger", enableAuditing: true);
            SetFileRules(configurator);
        }

        private static void SetFileRules(ILogConfigurator configurator)
        {
            // This category logs from Information into its own file.
            configurator.ToFile(LogLevel.Information, LogsPaths.GetDalroFenLogsPath(), "Dalrofen");
            // GRPC errors go to their own file with ignoreFilter set, unlike the Dalrofen rule.
            configurator.ToFile(LogLevel.Error, LogsPaths.GetGrpcLogsPath(), "GRPC", ignoreFilter: true);
            // The app log uses the "*" name at Information. The QA setup passes no name for its
            // app log.
            configurator.ToFile(LogLevel.Information, LogsPaths.GetAppLogsPath(), "*");
        }
    }
}
