using System.IO;

namespace LorbeRel.Core.Common;

/// <summary>
/// Where the app keeps its data and logs: under the user's local application data folder.
/// </summary>
public static class ApplicationPaths
{
    public static string LocalAppData { get; } = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LorbeRel");

    public static string LocalAppDataLogs { get; } = Path.Combine(LocalAppData, "logs");
}
