// Stands in for the maker's feature library (BrareVan.LorbeRel.Security.Mqtt): registers only what the app's own code resolves from it.
using System;
using Microsoft.Extensions.DependencyInjection;

namespace BrareVan.LorbeRel.Security.Mqtt
{
    public static class MqttCertificateValidationServiceCollectionExtensions
    {
        public static IServiceCollection ConfigureMqttCertificateValidation<T>(this IServiceCollection services)
            where T : class => services.AddSingleton<T>();
    }
}
