using Microsoft.Extensions.DependencyInjection;

namespace LorbeRel.Shared;

public static class ServiceCollectionExtensions
{
    /// <summary>
    /// Registers T once and exposes that one registration as T and as each interface T implements.
    /// </summary>
    public static IServiceCollection AddAsSelfAndImplementedInterfaces<T>(this IServiceCollection services, ServiceLifetime lifetime)
        where T : class
    {
        services.Add(new ServiceDescriptor(typeof(T), typeof(T), lifetime));
        foreach (var contract in typeof(T).GetInterfaces())
        {
            services.Add(new ServiceDescriptor(contract, provider => provider.GetRequiredService<T>(), lifetime));
        }

        return services;
    }
}
