// Stands in for the maker's start-up library (BrareVan.LorbeRel.Startup.Executors.IStepThreadExecutor).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BrareVan.LorbeRel.Startup.Executors
{
    public interface IStepThreadExecutor
    {
        /// <summary>
        /// Runs the steps one after another, each with its own time limit.
        /// </summary>
        Task Execute(IEnumerable<Func<CancellationToken, Task>> steps, CancellationToken token);
    }
}
