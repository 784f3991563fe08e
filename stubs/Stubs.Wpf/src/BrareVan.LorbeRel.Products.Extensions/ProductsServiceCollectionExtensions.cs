// Stands in for the maker's feature library (BrareVan.LorbeRel.Products.Extensions): registers only what the app's own code resolves from it.
using System;
using Microsoft.Extensions.DependencyInjection;

namespace BrareVan.LorbeRel.Products.Extensions
{
    public static class ProductsServiceCollectionExtensions
    {
        public static IServiceCollection AddProductsModule(this IServiceCollection services) => services;
    }
}
