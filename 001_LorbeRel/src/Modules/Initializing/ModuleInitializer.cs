using LorbeRel.Configuration;
using LorbeRel.Core.Contracts.Interfaces.Startup;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace LorbeRel.Modules.Initializing;

/// <summary>
/// Runs the loaded modules' own after-init steps once the app's container is built.
/// </summary>
internal sealed class ModuleInitializer
{
    private readonly IEnumerable<ModuleConfigurationBuilder> _modules;
    private readonly ILogger<ModuleInitializer> _logger;

    public ModuleInitializer(IEnumerable<ModuleConfigurationBuilder> modules, ILogger<ModuleInitializer> logger)
    {
        _modules = modules;
        _logger = logger;
    }

    public async Task Initialize()
    {
        foreach (var module in _modules)
        {
            try
            {
                foreach (var step in module.ServiceProvider.GetServices<IAfterInit>())
                {
                    await step.OnAfterInit();
                }
            }
            catch (Exception ex)
            {
                // One failing module never stops the start.
                _logger.LogError(ex, "Initializing module {Module} failed", module.Name);
            }
        }
    }
}
