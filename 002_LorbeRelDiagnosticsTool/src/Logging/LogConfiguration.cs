/*
 * Builds the NLog configuration so that every logger writes both to a file and to the on-screen
 * LogViewModel list. ConfigureLogging takes the file path, adds one rule per target that matches
 * all loggers ("*") at the level from GetLogLevel, and replaces LogManager.Configuration as a
 * whole. File writes go through an async wrapper, while the view model target is called with just
 * the message and level.
 */
using NLog;
using NLog.Config;
using NLog.Targets;
using NLog.Targets.Wrappers;
using LorbeRel.DiagnosticsTool.ViewModels;

namespace LorbeRel.DiagnosticsTool.Logging;

public class LogConfiguration
{
    private readonly LogViewModel _logViewModel;
    
    public LogConfiguration(LogViewModel logViewModel)
    {
        _logViewModel = logViewModel;
    }
    
    public void ConfigureLogging(string logFilePath)
    {
        var config = new LoggingConfiguration();

        var asyncFileTarget = CreateAsyncFileTarget(config, logFilePath);
        var fileLoggingRule = new LoggingRule("*", GetLogLevel(), asyncFileTarget);
        config.LoggingRules.Add(fileLoggingRule);
        // Only the message and level reach the view list; the callsite and exception text from the
        // file layout are not shown there.
        var viewModelTarget = new MethodCallTarget("viewModelTarget", (info, objects) =>
        {
            _logViewModel.Log(info.Message, info.Level);
            
        });
        var viewModelLoggingRule = new LoggingRule("*", GetLogLevel(), viewModelTarget);
        config.LoggingRules.Add(viewModelLoggingRule);

        // Assigning the configuration activates both rules; until then neither target receives
        // events.
        LogManager.Configuration = config;
    }

    private static AsyncTargetWrapper CreateAsyncFileTarget(LoggingConfiguration configuration, string logFilePath)
    {
        var name = "fileTarget";
        // MaxArchiveFiles caps how many archived log files NLog keeps beside the current one.
        var fileTarget = new FileTarget
        {
            FileName = logFilePath,
            Layout = "${longdate} ${uppercase:${level}} ${callsite:includeNamespace=false:methodName=false} ${message} ${exception:format=ToString}",
            MaxArchiveFiles = 14
        };
        // The wrapper queues events and writes them on a background thread, so logging calls do
        // not wait on the disk.
        var asyncTarget = new AsyncTargetWrapper(name, fileTarget);
        configuration.AddTarget(asyncTarget);

        return asyncTarget;
    }

    /// <summary>
    /// Single place for the minimum level; both rules use it, so Info and above reach the file and
    /// the UI alike.
    /// </summary>
    private static LogLevel GetLogLevel()
    {
        return LogLevel.Info;
    }
}
