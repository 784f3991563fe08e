using NLog;

namespace LorbeRel.Application.ViewModels.Shell.ModularZones;

/// <summary>
/// The modules' log; its source name routes it to the app-modules log file.
/// </summary>
internal static class Logger
{
    private static readonly NLog.Logger _log = LogManager.GetLogger(typeof(Logger).Namespace);

    public static void LogWarn(string message, params object[] args) => _log.Warn(message, args);

    public static void LogError(Exception exception, string message, params object[] args) => _log.Error(exception, message, args);
}
