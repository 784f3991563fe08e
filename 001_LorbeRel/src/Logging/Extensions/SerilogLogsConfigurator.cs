/*
 * Extension that applies log level Information to the logging builder and returns the result, so
 * calls can be chained.
 */
using Microsoft.Extensions.Logging;
using BrareVan.Infrastructure.Logging;

namespace LorbeRel.Logging.Extensions;

internal static class SerilogLogsConfigurator
{
    public static LoggingConfigurationBuilder Configure(this LoggingConfigurationBuilder configuration)
    {
        return configuration.UseLogLevel(LogLevel.Information);
    }
}
