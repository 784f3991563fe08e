// Stands in for the maker's logging library (BrareVan.Infrastructure.Logging.LogPathInfo): where a fallback log goes.
namespace BrareVan.Infrastructure.Logging
{
    public readonly struct LogPathInfo
    {
        public LogPathInfo(string folder, string applicationName, string name)
        {
            Folder = folder;
            ApplicationName = applicationName;
            Name = name;
        }

        public string Folder { get; }

        public string ApplicationName { get; }

        public string Name { get; }
    }
}
