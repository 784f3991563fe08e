// Stands in for the maker's dark web monitor library (BrareVan.LorbeRel.DarkWebMonitor): plain, it keeps whether
// monitoring is on and reaches no network, so it finds no leaks.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BrareVan.LorbeRel.DarkWebMonitor.Contracts
{
    public class DarkWebMonitorService : IDarkWebMonitor
    {
        public bool IsEnabled { get; private set; }

        public IReadOnlyList<string> Leaks { get; } = new List<string>();

        public Task SetEnabled(bool enabled)
        {
            IsEnabled = enabled;
            return Task.CompletedTask;
        }
    }
}
