// Stands in for Liberation.Configuration.SandboxAssembliesCache: the same facts as BrareVan.Liberation.Configuration's.
namespace Liberation.Configuration
{
    public static class SandboxAssembliesCache
    {
        /// <summary>The running program's file (the .exe, which the entry assembly's .dll is not).</summary>
        public static string ExecutablePath => System.Diagnostics.Process.GetCurrentProcess().MainModule?.FileName ?? BrareVan.Liberation.Configuration.SandboxAssembliesCache.ExecutablePath;

        public static string EntryAssemblyDirectory() => BrareVan.Liberation.Configuration.SandboxAssembliesCache.EntryAssemblyDirectory();

        public static string EntryAssemblyVersion() => BrareVan.Liberation.Configuration.SandboxAssembliesCache.EntryAssemblyVersion();
    }
}
