// Stands in for Liberation.Diagnostics.Core.DiagnosticsSettings (the maker's diagnostics library):
// what a diagnostics archive should hold.
namespace Liberation.Diagnostics.Core
{
    public class DiagnosticsSettings
    {
        /// <summary>Adds the list of installed applications to the archive.</summary>
        public bool IncludeInstalledApps { get; set; }

        /// <summary>Folders whose file listing goes into the archive.</summary>
        public string[] FoldersPaths { get; set; } = new string[0];

        public bool EnumerateSubFolders { get; set; }

        /// <summary>The user's local application data folder, as seen by the caller.</summary>
        public string SettingsBasePath { get; set; }
    }
}
