namespace LorbeRel.Application.Core.SystemHelpers;

/// <summary>
/// The Windows version facts the notification helpers check.
/// </summary>
public static class SystemInformation
{
    private const int Windows1809Build = 17763;

    public static bool IsWindows10OrHigher => Environment.OSVersion.Version.Major >= 10;

    public static bool IsOsWindows1809OrPreviousRelease() => Environment.OSVersion.Version.Build <= Windows1809Build;
}
