/*
 * Turns a module directory into its entry types. Each candidate file from the file finder is
 * loaded, and an assembly contributes a type only when exactly one of its types is assignable to
 * IModule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LorbeRel.Modules.Loading.IO;
using BrareVan.LorbeRel.Infrastructure.UI.Abstractions;

namespace LorbeRel.Modules.Loading;

internal class ModuleAssemblyLoader : IModuleAssemblyLoader
{
    private static readonly Type _moduleEntryType = typeof(IModule);
    private readonly IModuleFileFinder _moduleFinder;
    private readonly IAssemblyFileLoader _assemblyFileLoader;

    public ModuleAssemblyLoader(IModuleFileFinder moduleFinder, IAssemblyFileLoader assemblyFileLoader)
    {
        _moduleFinder = moduleFinder;
        _assemblyFileLoader = assemblyFileLoader;
    }

    /// <summary>
    /// Because this is an iterator, files are found and loaded only as the caller enumerates, and
    /// again on every new enumeration.
    /// </summary>
    public IEnumerable<Type> LoadModuleAssemblies(string moduleDir)
    {
        var modules = _moduleFinder.GetFiles(moduleDir);
        foreach (var module in modules)
        {
            var moduleType = FindModuleEntryType(_assemblyFileLoader.Load(module));
            if (moduleType is not null)
            {
                yield return moduleType;
            }
        }
    }

    private static Type FindModuleEntryType(Assembly assembly)
    {
        Type entryType = null;
        try
        {
            // SingleOrDefault throws for two or more matches, and GetTypes can throw
            // ReflectionTypeLoadException. Both are caught, and a null assembly is handled by ?.,
            // so each of these cases gives null.
            entryType = assembly?.GetTypes().SingleOrDefault(type => _moduleEntryType.IsAssignableFrom(type));
        }
        catch (ReflectionTypeLoadException)
        {
        }
        catch (Exception)
        {
        }
        return entryType;
    }
}
