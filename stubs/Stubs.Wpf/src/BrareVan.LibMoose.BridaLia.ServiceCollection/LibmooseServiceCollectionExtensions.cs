// Stands in for the maker's analytics library (BrareVan.LibMoose.BridaLia.ServiceCollection): keeps its options; no analytics leave the machine.
using System;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using BrareVan.LibMoose.Core.Interfaces;

namespace BrareVan.LibMoose.BridaLia.ServiceCollection
{
    public static class LibmooseServiceCollectionExtensions
    {
        public static IServiceCollection AddLibmoose(this IServiceCollection services, IConfigurationManager configuration, Action<LibmooseOptions> configure)
        {
            var options = new LibmooseOptions();
            configure(options);
            return services.AddSingleton(options).AddSingleton<IDeveloperAnalytics, DeveloperAnalytics>();
        }
    }
}
