// Stand-in for the Liberation split-tunnelling library (Liberation.SplitTunneling.Models): an application to route.
namespace Liberation.SplitTunneling.Models
{
    public class AppInfo
    {
        public AppInfo(string path, string name, string startupArgs, AppType appType)
        {
            Path = path;
            Name = name;
            StartupArgs = startupArgs;
            AppType = appType;
        }

        public string Path { get; }

        public string Name { get; }

        public string StartupArgs { get; }

        public AppType AppType { get; }
    }
}
