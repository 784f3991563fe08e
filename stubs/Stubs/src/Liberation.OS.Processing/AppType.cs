// Stand-in for the Liberation OS library (Liberation.OS.Processing): kinds of applications.
namespace Liberation.OS.Processing
{
    public enum AppType
    {
        Win32Application,
        UwpApplication,
        NetworkService
    }
}
