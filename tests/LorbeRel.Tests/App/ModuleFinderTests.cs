/*
 * Sets up a temporary app folder containing a Plugins/Meshnet module with four empty DLLs and two
 * exclude.conf files, one at the root and one in the module. It then runs ModuleFinder over that
 * folder through ExcludedFilesProvider and FileIO. The asserts show three things: the configured
 * folder name selects the module directory, both exclusion lists apply together, and a directory
 * that doesn't exist gives no files.
 */
using System.IO;
using System.Linq;
using BrareVan.Liberation.Configuration;
using LorbeRel.Core.Interfaces.Files;
using LorbeRel.Modules.Exclusion;
using LorbeRel.Modules.Loading.Config;
using LorbeRel.Modules.Loading.IO;
using Xunit;

namespace LorbeRel.Tests.App;

public class ModuleFinderTests
{
    /// <summary>
    /// Both paths resolve into the folder passed to the constructor. The same instance goes to the
    /// exclusion provider and to the finder, so both work from the temp root.
    /// </summary>
    private sealed class Root(string dir) : ISandboxAssembliesCacheProvider
    {
        public string ExecutablePath => Path.Combine(dir, "LorbeRel.exe");
        public string EntryAssemblyDirectory() => dir;
    }

    [Fact]
    public void FindsModuleFoldersUnderConfiguredFolderAndSkipsExcludedFiles()
    {
        var root = Directory.CreateTempSubdirectory().FullName;
        var module = Directory.CreateDirectory(Path.Combine(root, "Plugins", "Meshnet")).FullName;
        foreach (var name in new[] { "Meshnet.dll", "Telemetry.dll", "telemetry.Extra.dll", "Other.dll" })
        {
            File.WriteAllText(Path.Combine(module, name), "");
        }

        // The root list has an entry padded with spaces, followed by a blank line. Telemetry.dll
        // and telemetry.Extra.dll are both missing from the result while Meshnet.dll stays. So the
        // entry is trimmed, a name in another case that starts with the entry is also dropped, and
        // the blank line excludes nothing.
        File.WriteAllLines(Path.Combine(root, "exclude.conf"), new[] { " Telemetry ", "" });
        // The module's own list removes Other.dll. Together with the root list, this leaves
        // Meshnet.dll as the only file.
        File.WriteAllLines(Path.Combine(module, "exclude.conf"), new[] { "Other" });
        var provider = new Root(root);
        var finder = new ModuleFinder(new ExcludedFilesProvider(new FileIO(), provider), provider, new ModulesConfig(root) { FolderName = "Plugins" });

        var modules = finder.GetModuleList().ToArray();
        // GetFiles returns full paths, so they are cut down to file names before comparing.
        var files = finder.GetFiles(modules.Single()).Select(Path.GetFileName);

        Assert.Equal(module, modules.Single());
        Assert.Equal(new[] { "Meshnet.dll" }, files);
        Assert.Empty(finder.GetFiles(Path.Combine(root, "missing")));
    }
}
