// Stands in for the maker's feature library (BrareVan.LorbeRel.Family.Extensions): registers only what the app's own code resolves from it.
using System;
using Microsoft.Extensions.DependencyInjection;

namespace BrareVan.LorbeRel.Family.Extensions
{
    public static class FamilyServiceCollectionExtensions
    {
        public static IServiceCollection AddFamily(this IServiceCollection services) => services;
    }
}
