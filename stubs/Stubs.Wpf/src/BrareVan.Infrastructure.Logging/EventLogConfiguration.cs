// Stands in for the maker's logging library (BrareVan.Infrastructure.Logging.EventLogConfiguration).
using Microsoft.Extensions.Logging;

namespace BrareVan.Infrastructure.Logging
{
    public class EventLogConfiguration
    {
        public LogLevel Level { get; private set; } = LogLevel.Critical;

        public EventLogConfiguration WithLevel(LogLevel level)
        {
            Level = level;
            return this;
        }
    }
}
