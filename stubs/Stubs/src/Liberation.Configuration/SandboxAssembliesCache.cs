// Stands in for Liberation.Configuration.SandboxAssembliesCache: the same facts as BrareVan.Liberation.Configuration's.
namespace Liberation.Configuration
{
    public static class SandboxAssembliesCache
    {
        public static string EntryAssemblyDirectory() => BrareVan.Liberation.Configuration.SandboxAssembliesCache.EntryAssemblyDirectory();

        public static string EntryAssemblyVersion() => BrareVan.Liberation.Configuration.SandboxAssembliesCache.EntryAssemblyVersion();
    }
}
