/*
 * Reports the path, directory and version of the entry assembly, or of this library's assembly
 * when GetEntryAssembly returns null.
 */
using System.Diagnostics;
using System.IO;

namespace LorbeRel.Core.Assembly
{
    public static class SandboxAssembliesCache
    {
        private static System.Reflection.Assembly EntryAssembly =>
            System.Reflection.Assembly.GetEntryAssembly() ?? typeof(SandboxAssembliesCache).Assembly;

        public static string ExecutablePath => EntryAssembly.Location;

        public static string EntryAssemblyDirectory()
        {
            return Path.GetDirectoryName(ExecutablePath);
        }

        public static string EntryAssemblyVersion()
        {
            return EntryAssembly.GetName().Version?.ToString() ?? "0.0.0.0";
        }
    }
}
