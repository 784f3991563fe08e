// Stands in for the maker's feature library (BrareVan.LorbeRel.Security.UI.Extensions): registers only what the app's own code resolves from it.
using System;
using Microsoft.Extensions.DependencyInjection;

namespace BrareVan.LorbeRel.Security.UI.Extensions
{
    public static class SecurityUiServiceCollectionExtensions
    {
        public static IServiceCollection AddSecurityUi(this IServiceCollection services) => services;
    }
}
