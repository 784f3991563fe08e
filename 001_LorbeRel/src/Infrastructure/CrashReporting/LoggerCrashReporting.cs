using LorbeRel.Core.Interfaces.ErrorHandling;
using Microsoft.Extensions.Logging;

namespace LorbeRel.Infrastructure.CrashReporting;

/// <summary>
/// The app's crash reporting: each exception goes to the app's log, whose configuration
/// (AppLogsConfigurator) hands errors on to crash reporting.
/// </summary>
public class LoggerCrashReporting : ICrashReporting
{
    private readonly ILogger<LoggerCrashReporting> _logger;

    public LoggerCrashReporting(ILogger<LoggerCrashReporting> logger)
    {
        _logger = logger;
    }

    public Task SendException(Exception exception, bool isHandled = true, bool sendToAnalytics = true)
    {
        return SendException(exception, null, isHandled, sendToAnalytics);
    }

    public Task SendException(Exception exception, IDictionary<string, object> metadata, bool isHandled = true, bool sendToAnalytics = true)
    {
        _logger.LogError(exception, "{Handled} exception {Metadata}", isHandled ? "Handled" : "Unhandled",
            metadata == null ? string.Empty : string.Join(", ", metadata.Select(m => $"{m.Key}={m.Value}")));
        return Task.CompletedTask;
    }
}
