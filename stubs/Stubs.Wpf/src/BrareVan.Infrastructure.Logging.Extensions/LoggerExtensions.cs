// Stands in for the maker's logging library (BrareVan.Infrastructure.Logging.Extensions): error reports.
using System;
using Microsoft.Extensions.Logging;

namespace BrareVan.Infrastructure.Logging.Extensions
{
    public static class LoggerExtensions
    {
        /// <summary>
        /// Logs the error; the crash-reporting sink of the logging setup picks it up from the log.
        /// </summary>
        public static void LogErrorReport(this ILogger logger, Exception exception, string message)
            => logger.LogError(exception, "{Message} [report]", message);
    }
}
