// Stands in for the maker's logging library (BrareVan.Infrastructure.Logging): error reports.
using System;
using Microsoft.Extensions.Logging;

namespace BrareVan.Infrastructure.Logging
{
    public static class LoggerExtensions
    {
        public static void LogErrorReport(this ILogger logger, Exception exception, string message)
            => BrareVan.Infrastructure.Logging.Extensions.LoggerExtensions.LogErrorReport(logger, exception, message);
    }
}
