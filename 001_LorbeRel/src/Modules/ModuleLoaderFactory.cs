/*
 * Builds a ModuleLoader from a ModulesConfig rooted at the entry assembly's directory.
 * Configuration keys that match its properties are bound over the defaults, and missing keys leave
 * those defaults in place.
 */
using Microsoft.Extensions.Configuration;
using LorbeRel.Modules.Loading.Config;
using BrareVan.Liberation.Configuration;

namespace LorbeRel.Modules;

internal static class ModuleLoaderFactory
{
    public static ModuleLoader Create(IConfigurationManager configuration)
    {
        var modulesConfig = new ModulesConfig(SandboxAssembliesCache.EntryAssemblyDirectory());
        configuration.Bind(modulesConfig);

        return new ModuleLoader(modulesConfig);
    }
}
