/*
 * Runs each registered before-shutdown handler as one step through the base step executor, tracing
 * start and stop around it. Cancellation is logged as a timeout and any other exception is wrapped
 * and reported, so nothing is rethrown out of ExecuteStep.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using BrareVan.Infrastructure.Logging.Extensions;
using BrareVan.LorbeRel.Startup.Executors;
using LorbeRel.Core.Contracts.Interfaces.Startup;
using LorbeRel.Trace;

namespace LorbeRel;

public sealed class AppShutdownException : Exception
{
    public AppShutdownException(string message, Exception exception)
        : base(message, exception)
    {
    }

    /// <summary>
    /// Returns the inner exception's trace when there is one, else the base trace, else an empty
    /// string; a wrapper that is never thrown has no trace of its own.
    /// </summary>
    public override string StackTrace => InnerException?.StackTrace ?? base.StackTrace ?? string.Empty;
}

public class AppShutdownExecutor : StepExecutor<IBeforeShutdown>
{
    private readonly ILogger<AppShutdownExecutor> _logger;

    public AppShutdownExecutor(IEnumerable<IBeforeShutdown> handlers, IStepThreadExecutor stepThreadExecutor, ILogger<AppShutdownExecutor> logger)
        : base(handlers, stepThreadExecutor, logger)
    {
        _logger = logger;
    }

    protected override async Task ExecuteStep(IBeforeShutdown step, CancellationToken token)
    {
        var stepName = step.GetType().Name;
        AppTrace.Log.ShutdownStepStart(stepName);
        try
        {
            _logger.LogInformation("Step '{StepName}' start", stepName);
            await step.OnBeforeShutdown(token).ConfigureAwait(false);
            _logger.LogInformation("Step '{StepName}' stop", stepName);
        }
        catch (OperationCanceledException)
        {
            // Any OperationCanceledException counts as a timeout here, even one a handler raises
            // itself.
            AppTrace.Log.ShutdownStepTimeout(stepName);
            _logger.LogWarning("Step '{StepName}' timed out", stepName);
        }
        catch (Exception e)
        {
            AppTrace.Log.ShutdownStepError(stepName, e.Message);
            // The wrapper is logged, not thrown, so its StackTrace override supplies the handler's
            // trace.
            _logger.LogErrorReport(new AppShutdownException($"Shutdown failed in '{stepName}'", e), "Error shutting down the app");
        }
        finally
        {
            // Runs on every outcome, so each start trace event gets a matching stop.
            AppTrace.Log.ShutdownStepStop(stepName);
        }
    }
}
