/*
 * Three contracts for module loading: one lists module directories, one lists a directory's
 * candidate files, and one loads a single assembly file.
 */
using System.Collections.Generic;
using System.Reflection;

namespace LorbeRel.Modules.Loading.IO;

internal interface IModuleFileFinder
{
    IEnumerable<string> GetFiles(string moduleDir);
}

internal interface IAssemblyFileLoader
{
    Assembly Load(string path);
}

internal interface IModuleFinder
{
    public IEnumerable<string> GetModuleList();
}
