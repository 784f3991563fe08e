// Stands in for the maker's shell library (BrareVan.LorbeRel.Shell.Abstractions.Startup.IStartupViewProcessor).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BrareVan.LorbeRel.Shell.Abstractions.Startup
{
    public interface IStartupViewProcessor
    {
        Task Execute(StartupFlow flow);
    }
}
