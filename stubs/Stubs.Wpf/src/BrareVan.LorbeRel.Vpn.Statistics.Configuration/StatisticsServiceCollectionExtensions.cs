// Stands in for the maker's feature library (BrareVan.LorbeRel.Vpn.Statistics.Configuration): registers only what the app's own code resolves from it.
using System;
using Microsoft.Extensions.DependencyInjection;

namespace BrareVan.LorbeRel.Vpn.Statistics.Configuration
{
    public static class StatisticsServiceCollectionExtensions
    {
        public static IServiceCollection AddStatisticsModule(this IServiceCollection services) => services;
    }
}
