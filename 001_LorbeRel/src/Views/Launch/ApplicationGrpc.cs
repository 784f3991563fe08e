/*
 * Keeps a single app instance running and lets a second launch hand its arguments to the first.
 * CreateOrInvoke takes a named mutex. The first owner kills other LorbeRel and BridaLia processes
 * and starts a named-pipe server that exposes this object. A later launch connects as a pipe
 * client and calls InvokeRunningInstance, which the serving side forwards to the BridaLia app
 * registered through ListenForInvoke. Logging goes through Deferred wrappers that UseLoggers
 * initializes, and Dispose cancels the token shared by server and client and releases the mutex.
 */
using System;
using System.Diagnostics;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using BrareVan.Communication.Pipes;
using BrareVan.Communication.Pipes.Factory;
using BrareVan.Communication.Pipes.Server;
using BrareVan.Infrastructure.Logging;
using LorbeRel.Core.Common;
using LorbeRel.Core.Interfaces.Analytics;
using LorbeRel.Launch;
using LorbeRel.Shared;
using LorbeRel.Trace;

namespace LorbeRel.Views.Launch;

public sealed class ApplicationGrpc : IApplicationGrpc, IServe<IApplicationGrpc>, IServeAny, IDisposable
{
    private const string LorbeRelProcessName = "LorbeRel";
    private const string BridaLiaProcessName = "BridaLia";
    private readonly Deferred<ILogger<ApplicationGrpc>> _logger = new Deferred<ILogger<ApplicationGrpc>>();
    private readonly Deferred<IBridaLiaAnalytics> _analytics = new Deferred<IBridaLiaAnalytics>();
    private readonly Deferred<BrareVan.LibMoose.Core.Interfaces.IDeveloperAnalytics> _developerAnalytics = new Deferred<
        BrareVan.LibMoose.Core.Interfaces.IDeveloperAnalytics>();
    private readonly PipePublicName _selfPipeName = new(Core.PipeServerNames.BridaLiaServerBaseNameSelf);
    private readonly CancellationTokenSource _cancelSource = new ();
    private readonly object _disposeLock = new ();

    private static readonly LogPathInfo _selfLoggerPath = new LogPathInfo(
        ApplicationPaths.LocalAppDataLogs,
        "LorbeRel",
        "pipes-app-to-app");

    private bool _disposed;
    /// <summary>
    /// Kept in a field so the named mutex stays alive after CreateOrInvoke returns; it is released
    /// in Dispose.
    /// </summary>
    private Mutex? _singleInstanceMutex;
    private BridaLia? _app;
    private NamedPipeServer? _server;

    public async Task InvokeRunningInstance(string[] args)
    {
        // Arguments that arrive before ListenForInvoke has registered the app are dropped.
        if (_app is not null)
        {
            await _app.InvokeRunningInstance(args.SafeToArray());
        }
    }

    public async Task<int> GetPid()
    {
        return Environment.ProcessId;
    }

    public async Task<bool> IsAdmin()
    {
        using var identity = WindowsIdentity.GetCurrent();
        var principal = new WindowsPrincipal(identity);
        return principal.IsInRole(WindowsBuiltInRole.Administrator);
    }

    public async Task Shutdown(int pid)
    {
        // Only the process whose own id matches exits, so a caller can target one instance by the
        // pid it got from GetPid.
        if (await GetPid() == pid)
        {
            Environment.Exit(0);
        }
    }

    public async ValueTask<bool> CreateOrInvoke(string uniqueName, string[] args)
    {
        AppTrace.Log.ExecuteStep(AppExecuteStep.CheckingForRunningApp);
        // initiallyOwned is true, so createdNew is true only when this call created the named
        // mutex, which marks this process as the first instance.
        _singleInstanceMutex = new Mutex(true, uniqueName, out bool createdNew);
        try
        {
            var factory = BrareVan.Infrastructure.Logging.FallbackLoggerFactory.GetOrAdd(in _selfLoggerPath);
            if (createdNew)
            {
                AppTrace.Log.ExecuteStep(AppExecuteStep.StartingSelfPipes);
                KillOldRunningInstances();
                _server = PipeFactory.GetPipeServer(factory, _selfPipeName, this);
                _logger.Invoke(l => l.LogInformation("Starting '{ApplicationSelfComm}' NamedPipeServer.", nameof(IApplicationGrpc)));
                // This call is not awaited, so the server keeps running in the background until
                // _cancelSource is cancelled in Dispose.
                _server.ExecuteAsync(_cancelSource.Token);
            }
            else
            {
                var pipeClient = PipeFactory.GetPipeClient<IApplicationGrpc>(factory, _selfPipeName, _cancelSource.Token);
                AppTrace.Log.ExecuteStep(AppExecuteStep.AppArgsPass);
                await pipeClient.InvokeRunningInstance(args.SafeToArray());
            }
        }
        catch (Exception ex)
        {
            // Failures are only logged, and the method still returns createdNew, so a second
            // instance returns false even if its arguments never reached the first.
            _logger.Invoke(log => log.LogDebug(ex, "Failed to communicate with the app process."));
        }

        return createdNew;
    }

    private void KillOldRunningInstances()
    {
        KillProcesses(LorbeRelProcessName);
        KillProcesses(BridaLiaProcessName);
    }

    private void KillProcesses(string procName)
    {
        var currentProcess = Process.GetCurrentProcess();
        var procs = Process.GetProcessesByName(procName);
        foreach (var proc in procs)
        {
            // The current process is skipped so that the new first instance never kills itself.
            if (proc.Id != currentProcess.Id)
            {
                try
                {
                    _logger.Invoke(log => log.LogInformation("Killing {Proc} {Id}", proc.ProcessName, proc.Id));
                    proc.Kill();
                    _logger.Invoke(log => log.LogInformation("Killed {Proc} {Id}", proc.ProcessName, proc.Id));
                }
                catch (Exception ex)
                {
                    // Kill can throw, for example when the process has already exited; catching
                    // the error for each process lets the loop go on to the rest.
                    _logger.Invoke(log => log.LogError(ex, "Failed to kill {Name} {Id}", proc.ProcessName, proc.Id));
                }
            }
        }
    }

    public void Dispose()
    {
        AppTrace.Log.AppArgsHandlerDispooseStart();
        lock (_disposeLock)
        {
            // The lock and the _disposed flag make repeated or concurrent Dispose calls run the
            // cleanup only once.
            if (!_disposed)
            {
                _logger.Invoke(l => l.LogInformation("Stopping '{ApplicationSelfComm}' NamedPipeServer.", nameof(IApplicationGrpc)));
                _cancelSource.Cancel(false);
                _cancelSource.Dispose();
                _singleInstanceMutex?.Dispose();
                _disposed = true;
            }

            AppTrace.Log.AppArgsHandlerDispooseStop();
        }
    }

    public void ListenForInvoke(BridaLia app) => _app = app;

    internal void UseLoggers(ILogger<ApplicationGrpc> logger, IBridaLiaAnalytics analytics)
    {
        _logger.Initialize(logger);
        _analytics.Initialize(analytics);
    }
}
