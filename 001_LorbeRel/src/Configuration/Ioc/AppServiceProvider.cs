/*
 * Resolves services from an Autofac lifetime scope, returning null for unregistered types instead
 * of throwing.
 */
using Autofac;

namespace LorbeRel.Configuration.Ioc;

public sealed class AppServiceProvider : IAppServiceProvider
{
    private readonly ILifetimeScope _scope;

    public AppServiceProvider(ILifetimeScope scope)
    {
        _scope = scope;
    }

    public object? GetService(Type serviceType) => _scope.ResolveOptional(serviceType);
}
