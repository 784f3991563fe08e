/*
 * Hooks the pipe discovery into the after-init startup step. OnAfterInit first routes the IPC
 * library's log output into this class's ILogger at Debug level, then calls InitialSetup
 * synchronously. It returns an already completed task, so the startup pipeline does not wait on
 * anything further here. LogIpcLine translates each IPC log level to the matching
 * Microsoft.Extensions.Logging level.
 */
using Microsoft.Extensions.Logging;
using IpcLogger = BrareVan.Communication.Ipc.Annotations.Logging.IpcLogger;
using BrareVan.Communication.Ipc.Discovery.Discovery;
using LorbeRel.Core.Contracts.Interfaces.Startup;
using System;
using System.Threading.Tasks;
namespace LorbeRel.Configuration;
internal sealed class OldPipeDiscoveryInitializer : IAfterInit
{
    private readonly IPipeDiscovery _discovery;
    private readonly ILogger _log;
    public OldPipeDiscoveryInitializer(IPipeDiscovery discovery, ILogger<OldPipeDiscoveryInitializer> logger)
    {
        _discovery = discovery;
        _log = logger;
    }
    public Task OnAfterInit()
    {
        // The sink is installed before InitialSetup so that lines logged during discovery setup
        // can already reach _log.
        IpcLogger.Setup(LogIpcLine, BrareVan.Communication.Ipc.Annotations.Logging.LogLevel.Debug);
        _log.LogInformation("[OldNewPipes] Starting Old PipeDiscovery with no wait (App)");
        _discovery.InitialSetup();
        return Task.CompletedTask;
    }
    private void LogIpcLine(string ipcLogLine, BrareVan.Communication.Ipc.Annotations.Logging.LogLevel ipcLogLevel, Exception? ex)
    {
        LogLevel logLevel = ipcLogLevel switch
        {
            BrareVan.Communication.Ipc.Annotations.Logging.LogLevel.Trace => LogLevel.Trace,
            BrareVan.Communication.Ipc.Annotations.Logging.LogLevel.Debug => LogLevel.Debug,
            BrareVan.Communication.Ipc.Annotations.Logging.LogLevel.Info => LogLevel.Information,
            BrareVan.Communication.Ipc.Annotations.Logging.LogLevel.Warning => LogLevel.Warning,
            BrareVan.Communication.Ipc.Annotations.Logging.LogLevel.Error => LogLevel.Error,
            BrareVan.Communication.Ipc.Annotations.Logging.LogLevel.None => LogLevel.None,
            _ => throw new ArgumentOutOfRangeException(nameof(ipcLogLevel), ipcLogLevel, null)
        };
        // The IPC text is passed as a template argument, not as the template itself, so braces
        // inside it are not parsed as placeholders.
        _log.Log(logLevel, ex, "[OldNewPipes] IPC Log: {ipcLogLine}", ipcLogLine);
    }
}
