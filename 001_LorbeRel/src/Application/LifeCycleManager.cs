/*
 * Shutdown runs through the WPF application's dispatcher. A restart raises
 * ApplicationRestartRequested, launches the same executable with --rr and then shuts down. Whether
 * this process came from such a restart is read from the startup arguments.
 */
using System.Diagnostics;
using LorbeRel.Core.Interfaces.Application;
using LorbeRel.Core.Contracts.Interfaces.Startup;

namespace LorbeRel.Application;

/// <summary>
/// Ends or restarts the app.
/// </summary>
public class LifeCycleManager : ILifeCycleManager
{
    private readonly IStartupArgumentsAccessor _startupArguments;

    public LifeCycleManager(IStartupArgumentsAccessor startupArguments)
    {
        _startupArguments = startupArguments;
    }

    public event EventHandler? ApplicationRestartRequested;

    public bool ApplicationStartedAfterRestart => _startupArguments.IsRestarted;

    public void ShutdownApp()
    {
        var application = System.Windows.Application.Current;
        // Nothing happens when no WPF application exists; Invoke blocks until Shutdown has run on
        // the UI thread.
        application?.Dispatcher.Invoke(application.Shutdown);
    }

    /// <summary>
    /// Starts a new app process marked as a restart (--rr) and ends this one.
    /// </summary>
    public void RequestRestart()
    {
        ApplicationRestartRequested?.Invoke(this, EventArgs.Empty);
        Process.Start(new ProcessStartInfo(Environment.ProcessPath!, "--rr") { UseShellExecute = false });
        ShutdownApp();
    }

    public Task RequestServiceRestart()
    {
        ApplicationRestartRequested?.Invoke(this, EventArgs.Empty);
        return Task.CompletedTask;
    }
}
