// Stands in for the maker's dark web monitor library (BrareVan.LorbeRel.DarkWebMonitor): the monitoring service the
// dark web monitor and breach scanner pages show and turn on or off.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BrareVan.LorbeRel.DarkWebMonitor.Contracts
{
    public interface IDarkWebMonitor
    {
        bool IsEnabled { get; }

        IReadOnlyList<string> Leaks { get; }

        Task SetEnabled(bool enabled);
    }
}
