// Stands in for the maker's meshnet module (BrareVan.LorbeRel.Meshnet.Contracts.Models.DeviceType): the operating systems of meshnet devices.
namespace BrareVan.LorbeRel.Meshnet.Contracts.Models
{
    public enum DeviceType
    {
        WINDOWS,
        MACOS,
        LINUX,
        ANDROID,
        IOS,
        ANDROID_TV
    }
}
