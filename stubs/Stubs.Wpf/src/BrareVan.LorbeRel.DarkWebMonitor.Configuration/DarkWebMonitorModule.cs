// Stands in for the maker's dark web monitor library (BrareVan.LorbeRel.DarkWebMonitor.Configuration.DarkWebMonitorModule): its Autofac module; nothing of it is resolved by the app's own code.
using Autofac;

namespace BrareVan.LorbeRel.DarkWebMonitor.Configuration
{
    public class DarkWebMonitorModule : Module
    {
    }
}
