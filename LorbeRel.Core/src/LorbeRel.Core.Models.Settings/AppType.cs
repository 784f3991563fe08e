/*
 * Application kinds: classic Win32, UWP, or a network service.
 */
namespace LorbeRel.Core.Models.Settings
{
    public enum AppType
    {
        Win32Application,
        UwpApplication,
        NetworkService
    }
}
