// Stands in for the maker's BrareVan.Liberation.Configuration (SandboxAssembliesCacheProvider).
namespace BrareVan.Liberation.Configuration
{
    public class SandboxAssembliesCacheProvider : ISandboxAssembliesCacheProvider
    {
        public string ExecutablePath => SandboxAssembliesCache.ExecutablePath;

        public string EntryAssemblyDirectory() => SandboxAssembliesCache.EntryAssemblyDirectory();
    }
}
