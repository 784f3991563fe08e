/*
 * Builds a standalone service collection whose only registration is logging, set to the
 * Information level and tagged with the app's bounded context and user journey events. Entries go
 * to log files under the local app-data log folder, to the event log, to in-process crash
 * reporting and to an in-memory logger. The private methods are callbacks, and they nest as
 * AddLogging calls ConfigureLogger, which calls ConfigureSerilog, which in turn hands file
 * settings to ConfigureLogFiles.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using BrareVan.Infrastructure.Logging;
using BrareVan.Infrastructure.Logging.Extensions;
using LorbeRel.Core.Common;

namespace LorbeRel.Logging
{
    public static class AppLogsConfigurator
    {
        public static IServiceCollection CreateConfiguration()
        {
            var loggingServiceCollection = new ServiceCollection();
            loggingServiceCollection.AddLogging(ConfigureLogger);

            return loggingServiceCollection;
        }

        private static void ConfigureLogger(ILoggingBuilder builder)
        {
            builder.AddLorbeRel(ConfigureSerilog);
        }

        private static void ConfigureSerilog(LoggingConfigurationBuilder config)
        {
            config.UseLogLevel(LogLevel.Information)
                .IncludeBoundedContext("LorbeRel App")
                .IncludeUserJourneyEvents()
                .ToFiles(ConfigureLogFiles)
                .ToEventLog("LorbeRel", e => e.WithLevel(LogLevel.Critical))
                .ToInProcessCrashReporting()
                .ToMemoryLogger();
        }

        /// <summary>
        /// Called back by ToFiles; an Error entry from the ModularZones source matches app,
        /// app-modules and app-errors, so it is written to all three files.
        /// </summary>
        private static void ConfigureLogFiles(BrareVan.Infrastructure.Logging.File.FilesConfiguration files)
        {
            // The general file takes all sources; the others filter by source or level. The
            // Dalrofen file is marked final, so those entries stop there.
            files.UsePath(ApplicationPaths.LocalAppDataLogs)
                .ToFile(f => f.WithFileName("app"))
                .ToFile(f => f.WithFileName("app-modules").FromSource("LorbeRel.Application.ViewModels.Shell.ModularZones"))
                .ToFile(f => f.WithFileName("app-errors").WithLevel(LogLevel.Error))
                .ToFile(f => f.WithFileName("app-dalrofen").FromSource("Dalrofen").AsFinal());
        }
    }
}
