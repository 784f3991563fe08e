// Stands in for the maker's feature library (BrareVan.LorbeRel.Mqtt.Extensions): registers only what the app's own code resolves from it.
using System;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Configuration;

namespace BrareVan.LorbeRel.Mqtt.Extensions
{
    public static class MqttServiceCollectionExtensions
    {
        public static IServiceCollection AddMqtt(this IServiceCollection services, IConfigurationManager configuration) => services;
    }
}
