// Stands in for the maker's feature library (BrareVan.LorbeRel.AbTesting.Extensions): registers only what the app's own code resolves from it.
using System;
using Microsoft.Extensions.DependencyInjection;

namespace BrareVan.LorbeRel.AbTesting.Extensions
{
    public static class AbTestingServiceCollectionExtensions
    {
        public static IServiceCollection AddAbTesting(this IServiceCollection services) => services;
    }
}
