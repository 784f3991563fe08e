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

    /// <summary>
    /// The service's files, shared by every user of the machine (the service reads its config from the same folder).
    /// </summary>
    public static class ServiceConfig
    {
        public static string FolderPath { get; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "LorbeRel");

        public static string FilePath { get; } = Path.Combine(FolderPath, "lorberel-service.config");

        public static string ConnectionConfigFile { get; } = Path.Combine(FolderPath, "connection.db");

        public static string UserSettingsFolderPath { get; } = Path.Combine(FolderPath, "UserSettings");
    }
}
