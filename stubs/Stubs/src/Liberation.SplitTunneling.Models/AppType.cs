// Stand-in for the Liberation split-tunnelling library (Liberation.SplitTunneling.Models): kinds of applications.
namespace Liberation.SplitTunneling.Models
{
    public enum AppType
    {
        Win32Application,
        UwpApplication,
        NetworkService
    }
}
