// Stands in for the maker's feature library (BrareVan.LorbeRel.Infrastructure.States.Processes.RegisterIoc): registers only what the app's own code resolves from it.
using System;
using Microsoft.Extensions.DependencyInjection;

namespace BrareVan.LorbeRel.Infrastructure.States.Processes.RegisterIoc
{
    public static class PidStateServiceCollectionExtensions
    {
        public static IServiceCollection AddPidStateMonitoring(this IServiceCollection services) => services;
    }
}
