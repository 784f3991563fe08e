// Stands in for the maker's shell library (BrareVan.LorbeRel.Shell.Abstractions.DeepLinks.Extensions): maps deep link action names to handlers.
using System;
using BrareVan.LorbeRel.Shell.Abstractions.DeepLinks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace BrareVan.LorbeRel.Shell.Abstractions.DeepLinks.Extensions
{
    public static class DeepLinkServiceCollectionExtensions
    {
        public static IServiceCollection AddDeepLink<T>(this IServiceCollection services, string action, Action<DeepLinkConfiguration> configure = null)
            where T : class, IDeepLinkHandler
            => services.AddDeepLink<T>(new[] { action }, configure);

        public static IServiceCollection AddDeepLink<T>(this IServiceCollection services, string[] actions, Action<DeepLinkConfiguration> configure = null)
            where T : class, IDeepLinkHandler
        {
            var configuration = new DeepLinkConfiguration();
            configure?.Invoke(configuration);
            services.TryAddTransient<T>();
            services.TryAddSingleton<IDeepLinkProcessor, DeepLinkProcessor>();
            foreach (var action in actions)
            {
                services.AddSingleton(new DeepLinkRegistration(action, typeof(T), configuration));
            }

            return services;
        }
    }
}
