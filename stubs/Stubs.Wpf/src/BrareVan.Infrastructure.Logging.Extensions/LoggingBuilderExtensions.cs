// Stands in for the maker's logging library (BrareVan.Infrastructure.Logging.Extensions.AddLorbeRel): writes the
// configured log files with NLog (file names as "<name>-${shortdate}<suffix>.nwl", e.g. app-${shortdate}-modules.nwl).
using System;
using System.IO;
using BrareVan.Infrastructure.Logging.File;
using Microsoft.Extensions.Logging;
using NLog.Config;
using NLog.Extensions.Logging;
using NLog.Targets;

namespace BrareVan.Infrastructure.Logging.Extensions
{
    public static class LoggingBuilderExtensions
    {
        public static ILoggingBuilder AddLorbeRel(this ILoggingBuilder builder, Action<LoggingConfigurationBuilder> configure)
        {
            var configuration = new LoggingConfigurationBuilder();
            configure(configuration);
            builder.ClearProviders();
            builder.SetMinimumLevel(configuration.LogLevel);
            // The container's loggers and NLog loggers made outside it share NLog's global set-up: one writer per file.
            NLog.LogManager.Configuration = ToNLog(configuration);
            builder.AddNLog(_ => NLog.LogManager.LogFactory);
            return builder;
        }

        public static LoggingConfiguration ToNLog(LoggingConfigurationBuilder configuration)
        {
            var nlog = new LoggingConfiguration();
            if (configuration.BoundedContext != null)
            {
                NLog.GlobalDiagnosticsContext.Set("BoundedContext", configuration.BoundedContext);
            }

            foreach (var file in configuration.Files.Files)
            {
                var target = new FileTarget(file.FileName)
                {
                    FileName = Path.Combine(configuration.Files.Path ?? ".", FileName(file.FileName)),
                    Layout = "${longdate} [${level:uppercase=true}] ${logger}: ${message} ${exception:format=tostring}"
                };
                nlog.AddTarget(target);
                var level = file.Level ?? configuration.LogLevel;
                nlog.LoggingRules.Add(new LoggingRule(file.Source == null ? "*" : file.Source + "*", ToNLog(level), target) { Final = file.IsFinal });
            }

            if (configuration.MemoryLogger)
            {
                var memory = new MemoryTarget("MemoryLogger");
                nlog.AddTarget(memory);
                nlog.LoggingRules.Add(new LoggingRule("*", ToNLog(configuration.LogLevel), memory));
            }

            return nlog;
        }

        /// <summary>
        /// "app" gives "app-${shortdate}.nwl"; "app-errors" gives "app-${shortdate}-errors.nwl".
        /// </summary>
        private static string FileName(string name)
        {
            var dash = name.IndexOf('-');
            return dash < 0 ? name + "-${shortdate}.nwl" : name.Substring(0, dash) + "-${shortdate}" + name.Substring(dash) + ".nwl";
        }

        private static NLog.LogLevel ToNLog(LogLevel level) => level switch
        {
            LogLevel.Trace => NLog.LogLevel.Trace,
            LogLevel.Debug => NLog.LogLevel.Debug,
            LogLevel.Information => NLog.LogLevel.Info,
            LogLevel.Warning => NLog.LogLevel.Warn,
            LogLevel.Error => NLog.LogLevel.Error,
            LogLevel.Critical => NLog.LogLevel.Fatal,
            _ => NLog.LogLevel.Off
        };
    }
}
