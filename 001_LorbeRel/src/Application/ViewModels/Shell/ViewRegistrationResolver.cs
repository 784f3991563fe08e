using LorbeRel.Configuration;

namespace LorbeRel.Application.ViewModels.Shell;

/// <summary>
/// Asks each module's own service provider in load order; the first that has the type wins.
/// </summary>
public sealed class ViewRegistrationResolver : IViewRegistrationResolver
{
    private readonly IEnumerable<ModuleConfigurationBuilder> _modules;

    public ViewRegistrationResolver(IEnumerable<ModuleConfigurationBuilder> modules)
    {
        _modules = modules;
    }

    public object? Resolve(Type type) => _modules.Select(m => m.ServiceProvider.GetService(type)).FirstOrDefault(s => s != null);
}
