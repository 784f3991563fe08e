// Stands in for the maker's monitor library (BrareVan.LorbeRel.Monitor.Configuration.MonitorModule): its Autofac module; nothing of it is resolved by the app's own code.
using Autofac;

namespace BrareVan.LorbeRel.Monitor.Configuration
{
    public class MonitorModule : Module
    {
    }
}
