// Stands in for the maker's BrareVan.Liberation.Configuration (ISandboxAssembliesCacheProvider).
namespace BrareVan.Liberation.Configuration
{
    public interface ISandboxAssembliesCacheProvider
    {
        string ExecutablePath { get; }

        string EntryAssemblyDirectory();
    }
}
