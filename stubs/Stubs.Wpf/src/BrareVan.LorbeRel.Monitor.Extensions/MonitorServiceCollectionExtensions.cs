// Stands in for the maker's feature library (BrareVan.LorbeRel.Monitor.Extensions): registers only what the app's own code resolves from it.
using System;
using Microsoft.Extensions.DependencyInjection;

namespace BrareVan.LorbeRel.Monitor.Extensions
{
    public static class MonitorServiceCollectionExtensions
    {
        public static IServiceCollection AddMonitor(this IServiceCollection services) => services;
    }
}
