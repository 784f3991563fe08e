// Stands in for the maker's feature library (BrareVan.LorbeRel.Infrastructure.States.RegisterIoc): registers only what the app's own code resolves from it.
using System;
using Microsoft.Extensions.DependencyInjection;

namespace BrareVan.LorbeRel.Infrastructure.States.RegisterIoc
{
    public static class StateRegistryServiceCollectionExtensions
    {
        public static IServiceCollection AddStateRegistry(this IServiceCollection services) => services;
    }
}
