// Stands in for the maker's feature library (BrareVan.LorbeRel.PeriodicTasks.Extensions): registers only what the app's own code resolves from it.
using System;
using Microsoft.Extensions.DependencyInjection;

namespace BrareVan.LorbeRel.PeriodicTasks.Extensions
{
    public static class PeriodicTasksServiceCollectionExtensions
    {
        public static IServiceCollection AddPeriodicTasks(this IServiceCollection services) => services;
    }
}
