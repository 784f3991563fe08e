using System;
using System.Collections.Generic;
using System.Linq;
using BrareVan.Communication.InProcess.Resolving;
using Microsoft.Extensions.DependencyInjection;
using LorbeRel.Application.ViewModels.Shell;

namespace LorbeRel.Configuration;

/// <summary>
/// ServiceProviderFactory that merges service providers from modules with our main service providers
/// Works by creating scopes of those service providers and passing them in CreateBuilder.
/// </summary>
internal class CombinedServiceProviderFactory : MultiScopedServiceProviderFactory
{
    /// <summary>
    /// Parent provider; its scope is always first in the array handed to the base class, before the
    /// module scopes.
    /// </summary>
    private readonly IServiceProvider _serviceProvider;
    private readonly ModuleConfigurationBuilder[] _modules;

    public CombinedServiceProviderFactory(IServiceProvider serviceProvider, IEnumerable<ModuleConfigurationBuilder> modules)
    {
        _serviceProvider = serviceProvider;
        // Copied once so every call to CreateServiceScopes walks the same module order.
        _modules = modules.ToArray();
    }

    protected override AsyncServiceScope[] CreateServiceScopes()
    {
        // ToArray runs the iterator straight away, so every call makes fresh scopes.
        return GetScopes().ToArray();
    }

    private IEnumerable<AsyncServiceScope> GetScopes()
    {
        // Create a new scope for parent so the reference to that scope will be different in the parent and our modules.
        // If we'd use parent directly (without CreateAsyncScope()) it cause issues because reference to parent would be saved in modules, so if we'd dispose or they'd dispose that won't be reliable.
        yield return _serviceProvider.CreateAsyncScope();

        foreach (var module in _modules)
        {
            yield return module.ServiceProvider.CreateAsyncScope();
        }
    }
}
