// Stands in for the maker's feature library (BrareVan.LorbeRel.Infrastructure.Serialization): registers only what the app's own code resolves from it.
using System;
using Microsoft.Extensions.DependencyInjection;

namespace BrareVan.LorbeRel.Infrastructure.Serialization
{
    public static class SerializationServiceCollectionExtensions
    {
        public static IServiceCollection AddSerialization(this IServiceCollection services) => services;
    }
}
