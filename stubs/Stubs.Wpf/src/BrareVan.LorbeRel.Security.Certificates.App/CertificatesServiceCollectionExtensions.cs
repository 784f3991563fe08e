// Stands in for the maker's feature library (BrareVan.LorbeRel.Security.Certificates.App): registers only what the app's own code resolves from it.
using System;
using Microsoft.Extensions.DependencyInjection;

namespace BrareVan.LorbeRel.Security.Certificates.App
{
    public static class CertificatesServiceCollectionExtensions
    {
        public static IServiceCollection AddCertificates(this IServiceCollection services) => services;
    }
}
