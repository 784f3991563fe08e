// Stands in for the maker's analytics library (BrareVan.LibMoose.Core.Interfaces.IDeveloperAnalytics).
using Microsoft.Extensions.Logging;

namespace BrareVan.LibMoose.Core.Interfaces
{
    public interface IDeveloperAnalytics
    {
        void SendDeveloperAnalyticsEvent(string message, LogLevel level);
    }
}
