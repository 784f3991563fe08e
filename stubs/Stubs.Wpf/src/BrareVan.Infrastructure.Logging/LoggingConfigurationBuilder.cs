// Stands in for the maker's logging library (BrareVan.Infrastructure.Logging.LoggingConfigurationBuilder): collects
// where log entries go; LoggingBuilderExtensions.AddLorbeRel turns it into an NLog configuration.
using System;
using BrareVan.Infrastructure.Logging.File;
using Microsoft.Extensions.Logging;

namespace BrareVan.Infrastructure.Logging
{
    public class LoggingConfigurationBuilder
    {
        public LogLevel LogLevel { get; private set; } = LogLevel.Information;

        public string BoundedContext { get; private set; }

        public bool UserJourneyEvents { get; private set; }

        public FilesConfiguration Files { get; } = new FilesConfiguration();

        public string EventLogSource { get; private set; }

        public EventLogConfiguration EventLog { get; } = new EventLogConfiguration();

        /// <summary>
        /// Errors are also handed to the crash reporting client; no such client runs here, so this only records the wish.
        /// </summary>
        public bool InProcessCrashReporting { get; private set; }

        public bool MemoryLogger { get; private set; }

        public LoggingConfigurationBuilder UseLogLevel(LogLevel level)
        {
            LogLevel = level;
            return this;
        }

        public LoggingConfigurationBuilder IncludeBoundedContext(string boundedContext)
        {
            BoundedContext = boundedContext;
            return this;
        }

        public LoggingConfigurationBuilder IncludeUserJourneyEvents()
        {
            UserJourneyEvents = true;
            return this;
        }

        public LoggingConfigurationBuilder ToFiles(Action<FilesConfiguration> configure)
        {
            configure(Files);
            return this;
        }

        public LoggingConfigurationBuilder ToEventLog(string source, Action<EventLogConfiguration> configure)
        {
            EventLogSource = source;
            configure(EventLog);
            return this;
        }

        public LoggingConfigurationBuilder ToInProcessCrashReporting()
        {
            InProcessCrashReporting = true;
            return this;
        }

        public LoggingConfigurationBuilder ToMemoryLogger()
        {
            MemoryLogger = true;
            return this;
        }
    }
}
