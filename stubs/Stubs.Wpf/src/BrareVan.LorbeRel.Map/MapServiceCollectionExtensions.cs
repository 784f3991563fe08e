// Stands in for the maker's feature library (BrareVan.LorbeRel.Map): registers only what the app's own code resolves from it.
using System;
using Microsoft.Extensions.DependencyInjection;

namespace BrareVan.LorbeRel.Map
{
    public static class MapServiceCollectionExtensions
    {
        public static IServiceCollection AddMapView(this IServiceCollection services) => services;
    }
}
