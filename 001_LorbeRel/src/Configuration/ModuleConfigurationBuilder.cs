using BrareVan.LorbeRel.Infrastructure.UI.Abstractions;
using Microsoft.Extensions.DependencyInjection;

namespace LorbeRel.Configuration;

/// <summary>
/// A loaded plug-in module and its own services: the module fills a collection of its own, which
/// becomes the module's service provider.
/// </summary>
public sealed class ModuleConfigurationBuilder
{
    private readonly IModule _module;
    private readonly IServiceCollection _moduleServices = new ServiceCollection();

    public ModuleConfigurationBuilder(IModule module, IServiceCollection appServices)
    {
        _module = module;
        AppServices = appServices;
    }

    /// <summary>
    /// The app's collection, for what a module hands to the app.
    /// </summary>
    public IServiceCollection AppServices { get; }

    public IServiceProvider ServiceProvider { get; private set; } = EmptyServiceProvider.Instance;

    public string Name => _module.GetType().Assembly.GetName().Name!;

    public void Configure()
    {
        _module.ConfigureServices(_moduleServices);
        ServiceProvider = _moduleServices.BuildServiceProvider();
    }

    private sealed class EmptyServiceProvider : IServiceProvider
    {
        public static readonly EmptyServiceProvider Instance = new();

        public object? GetService(Type serviceType) => null;
    }
}
