/*
 * Contract that yields the module entry types found in one module directory.
 */
using System;
using System.Collections.Generic;

namespace LorbeRel.Modules.Loading;

internal interface IModuleAssemblyLoader
{
    IEnumerable<Type> LoadModuleAssemblies(string moduleDir);
}
