// Stands in for the maker's start-up library (BrareVan.LorbeRel.Startup.Executors.StepThreadExecutor).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BrareVan.LorbeRel.Startup.Executors
{
    public class StepThreadExecutor : IStepThreadExecutor
    {
        private readonly TimeSpan _stepTimeout;

        public StepThreadExecutor() : this(TimeSpan.FromSeconds(5))
        {
        }

        public StepThreadExecutor(TimeSpan stepTimeout)
        {
            _stepTimeout = stepTimeout;
        }

        public async Task Execute(IEnumerable<Func<CancellationToken, Task>> steps, CancellationToken token)
        {
            foreach (var step in steps)
            {
                using var timeout = CancellationTokenSource.CreateLinkedTokenSource(token);
                timeout.CancelAfter(_stepTimeout);
                // The step gets a token cancelled after its time limit; how it ends is its own handler's concern.
                await step(timeout.Token).ConfigureAwait(false);
            }
        }
    }
}
