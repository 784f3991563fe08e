/*
 * Gives the file names to exclude for a module directory. It reads exclude.conf in two places,
 * next to the entry assembly and inside the module directory, and merges the two lists.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LorbeRel.Core.Interfaces.Files;
using BrareVan.Liberation.Configuration;
using LorbeRel.Shared;

namespace LorbeRel.Modules.Exclusion;

internal class ExcludedFilesProvider : IExcludedFilesProvider
{
    private const string ExclusionFile = "exclude.conf";

    private readonly IFileIO _fileIO;
    private readonly ISandboxAssembliesCacheProvider _assembliesCacheProvider;
    /// <summary>
    /// Root list, read on the first GetExcluded call while still null and reused after that.
    /// </summary>
    private string[] _rootExcludedFiles;

    public ExcludedFilesProvider(IFileIO fileIO, ISandboxAssembliesCacheProvider assembliesCacheProvider)
    {
        _fileIO = fileIO;
        _assembliesCacheProvider = assembliesCacheProvider;
    }

    public IEnumerable<string> GetExcluded(string modulePath)
    {
        _rootExcludedFiles ??= GetFromFile(_assembliesCacheProvider.EntryAssemblyDirectory());

        var moduleExcluded = GetFromFile(modulePath);
        // Union removes duplicates with default string equality, which is ordinal and
        // case-sensitive, so "Foo" and "foo" both stay.
        return _rootExcludedFiles
            .Union(moduleExcluded)
            .Distinct()
            .ToArray();
    }

    private string[] GetFromFile(string path)
    {
        var exclusionFilePath = Path.Combine(path, ExclusionFile);

        // Trims each line and drops blank ones, so the lines "  Foo ", "" and "Bar" give ["Foo",
        // "Bar"].
        return _fileIO.ReadAllLines(exclusionFilePath)
                .Select(line => line.Trim())
                .Where(line => !string.IsNullOrWhiteSpace(line))
                .SafeToArray();
    }
}
