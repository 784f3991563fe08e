/*
 * Finds module directories and the assembly files inside each one. GetModuleList returns the
 * subfolders of the modules folder beside the entry assembly. GetFiles lists a directory's
 * top-level .dll files, leaving out those that match an excluded name prefix.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LorbeRel.Modules.Exclusion;
using LorbeRel.Modules.Loading.Config;
using BrareVan.Liberation.Configuration;
using LorbeRel.Shared;

namespace LorbeRel.Modules.Loading.IO;

internal class ModuleFinder : IModuleFinder, IModuleFileFinder
{
    private const string DllSearchPattern = "*.dll";

    // Name of the Modules folder inside of each process directories (ModulesConfig.FolderName)
    private readonly string _modulesFolderName;

    private readonly IExcludedFilesProvider _excludedFilesProvider;
    private readonly ISandboxAssembliesCacheProvider _assembliesCacheProvider;

    public ModuleFinder(
        IExcludedFilesProvider excludedFilesProvider,
        ISandboxAssembliesCacheProvider assembliesCacheProvider,
        ModulesConfig modulesConfig)
    {
        _modulesFolderName = modulesConfig.FolderName;
        _excludedFilesProvider = excludedFilesProvider;
        _assembliesCacheProvider = assembliesCacheProvider;
    }

    public IEnumerable<string> GetFiles(string moduleDir)
    {
        // A missing directory gives an empty sequence rather than an exception from
        // Directory.GetFiles.
        if (!Directory.Exists(moduleDir))
        {
            return Enumerable.Empty<string>();
        }

        string[] dlls = Directory.GetFiles(moduleDir, DllSearchPattern);
        // Merges the entries from the root exclude.conf and this directory's exclude.conf. They
        // are read once here, before the lazy filter runs.
        string[] filesToExclude = _excludedFilesProvider.GetExcluded(moduleDir).SafeToArray();

        return dlls
            .Where(file =>
            {
                string filename = Path.GetFileNameWithoutExtension(file);
                // Exclusion works by prefix and ignores case: an entry "Foo" removes Foo.dll,
                // foo.dll and FooBar.Core.dll. The result is lazy, so the filter runs only when
                // the caller enumerates it.
                return !filesToExclude
                    .Any(excludedFile => filename.StartsWith(excludedFile,
                        StringComparison.OrdinalIgnoreCase));
            });
    }

    public IEnumerable<string> GetModuleList()
    {
        // Each subfolder of the modules folder next to the entry assembly is one module directory, later
        // passed to GetFiles.
        string modulesDir = Path.Combine(_assembliesCacheProvider.EntryAssemblyDirectory(), _modulesFolderName);

        if (Directory.Exists(modulesDir))
        {
            return Directory.GetDirectories(modulesDir);
        }

        return Enumerable.Empty<string>();
    }
}
