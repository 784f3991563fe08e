// Stands in for the maker's analytics library (BrareVan.LibMoose.Core.Interfaces.DeveloperAnalytics): no analytics
// leave the machine; each developer event goes to the app's log at its level.
using Microsoft.Extensions.Logging;

namespace BrareVan.LibMoose.Core.Interfaces
{
    public class DeveloperAnalytics : IDeveloperAnalytics
    {
        private readonly ILogger<DeveloperAnalytics> _logger;

        public DeveloperAnalytics(ILogger<DeveloperAnalytics> logger)
        {
            _logger = logger;
        }

        public void SendDeveloperAnalyticsEvent(string message, LogLevel level) => _logger.Log(level, "Developer event: {Message}", message);
    }
}
