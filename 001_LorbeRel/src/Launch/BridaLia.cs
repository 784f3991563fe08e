using BrareVan.LorbeRel.Shell.Abstractions.Dispatchers;
using LorbeRel.Core.Contracts.Interfaces.Startup;
using LorbeRel.Trace;
using Microsoft.Extensions.Logging;

namespace LorbeRel.Launch;

/// <summary>
/// The running app's side of a launch: takes the launch's command line (the first one, and each one
/// a later process forwards) and runs the start-up argument handlers on it.
/// </summary>
public class BridaLia
{
    private readonly IStartupArgumentsAccessor _startupArguments;
    private readonly Func<IEnumerable<IOnInvokeWithArgs>> _handlers;
    private readonly IDispatcher _dispatcher;
    private readonly ILogger<BridaLia> _logger;

    public BridaLia(IStartupArgumentsAccessor startupArguments, Func<IEnumerable<IOnInvokeWithArgs>> handlers, IDispatcher dispatcher, ILogger<BridaLia> logger)
    {
        _startupArguments = startupArguments;
        _handlers = handlers;
        _dispatcher = dispatcher;
        _logger = logger;
    }

    /// <summary>
    /// A forwarded launch arrives on the pipe's thread; its handlers run on the UI thread, like the
    /// first launch's.
    /// </summary>
    public Task InvokeRunningInstance(string[] args) => _dispatcher.InvokeAsync(() => RunHandlers(args));

    private async Task RunHandlers(string[] args)
    {
        AppTrace.Log.InvokeWithArgsStart();
        try
        {
            _startupArguments.Initialize(args);
            foreach (var handler in _handlers())
            {
                try
                {
                    await handler.OnInvoke(_startupArguments);
                }
                catch (Exception e)
                {
                    // One failing handler does not keep the others from the launch.
                    _logger.LogError(e, "Start-up handler {Handler} failed", handler.GetType().Name);
                }
            }
        }
        finally
        {
            AppTrace.Log.InvokeWithArgsStop();
        }
    }
}
