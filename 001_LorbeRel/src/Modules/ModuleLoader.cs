using LorbeRel.Core.Interfaces.Files;
using LorbeRel.Modules.Exclusion;
using LorbeRel.Modules.Loading;
using LorbeRel.Modules.Loading.Config;
using LorbeRel.Modules.Loading.IO;
using BrareVan.Liberation.Configuration;

namespace LorbeRel.Modules;

/// <summary>
/// Finds the module folders under the configured modules folder and loads the module entry type of
/// each signed assembly in them.
/// </summary>
internal class ModuleLoader
{
    private readonly IModuleFinder _moduleFinder;
    private readonly IModuleAssemblyLoader _assemblyLoader;

    public ModuleLoader(ModulesConfig modulesConfig)
    {
        var cacheProvider = new SandboxAssembliesCacheProvider();
        var finder = new ModuleFinder(new ExcludedFilesProvider(new FileIO(), cacheProvider), cacheProvider, modulesConfig);
        _moduleFinder = finder;
        _assemblyLoader = new ModuleAssemblyLoader(finder, new AssemblyFileLoader());
    }

    public IEnumerable<Type> LoadModules()
        => _moduleFinder.GetModuleList().SelectMany(_assemblyLoader.LoadModuleAssemblies).ToArray();
}
