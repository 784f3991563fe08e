// Stand-in for the Liberation OS library (Liberation.OS.Processing): an application to act on.
namespace Liberation.OS.Processing
{
    public class AppInfo
    {
        public AppInfo(string name, string path, string startupArgs, AppType appType)
        {
            Name = name;
            Path = path;
            StartupArgs = startupArgs;
            AppType = appType;
        }

        public string Name { get; }

        public string Path { get; }

        public string StartupArgs { get; }

        public AppType AppType { get; }
    }
}
