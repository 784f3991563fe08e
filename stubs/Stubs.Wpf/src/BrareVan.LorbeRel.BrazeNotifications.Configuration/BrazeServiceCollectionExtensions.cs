// Stands in for the maker's feature library (BrareVan.LorbeRel.BrazeNotifications.Configuration): registers only what the app's own code resolves from it.
using System;
using Microsoft.Extensions.DependencyInjection;

namespace BrareVan.LorbeRel.BrazeNotifications.Configuration
{
    public static class BrazeServiceCollectionExtensions
    {
        public static IServiceCollection AddBrazeSetup(this IServiceCollection services) => services;

        public static IServiceCollection AddBrazeNotifications(this IServiceCollection services) => services;
    }
}
