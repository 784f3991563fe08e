// Stands in for the maker's feature library (BrareVan.LorbeRel.DarkWebMonitor.Extensions): registers only what the app's own code resolves from it.
using System;
using BrareVan.LorbeRel.DarkWebMonitor.Contracts;
using Microsoft.Extensions.DependencyInjection;

namespace BrareVan.LorbeRel.DarkWebMonitor.Extensions
{
    public static class DarkWebMonitorServiceCollectionExtensions
    {
        public static IServiceCollection AddDarkWebMonitor(this IServiceCollection services) =>
            services.AddSingleton<IDarkWebMonitor, DarkWebMonitorService>();
    }
}
