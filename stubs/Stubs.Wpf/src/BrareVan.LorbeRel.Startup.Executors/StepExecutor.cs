// Stands in for the maker's start-up library (BrareVan.LorbeRel.Startup.Executors.StepExecutor<T>): runs a step for every handler.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace BrareVan.LorbeRel.Startup.Executors
{
    public abstract class StepExecutor<T>
    {
        private readonly IEnumerable<T> _steps;
        private readonly IStepThreadExecutor _stepThreadExecutor;
        private readonly ILogger _logger;

        protected StepExecutor(IEnumerable<T> steps, IStepThreadExecutor stepThreadExecutor, ILogger logger)
        {
            _steps = steps;
            _stepThreadExecutor = stepThreadExecutor;
            _logger = logger;
        }

        public Task Execute(CancellationToken token = default)
        {
            _logger.LogInformation("Executing {Count} {Step} steps", _steps.Count(), typeof(T).Name);
            return _stepThreadExecutor.Execute(_steps.Select(step => (Func<CancellationToken, Task>)(ct => ExecuteStep(step, ct))).ToArray(), token);
        }

        protected abstract Task ExecuteStep(T step, CancellationToken token);
    }
}
