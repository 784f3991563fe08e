// Stands in for Liberation.Diagnostics.Diagnostics.LorbeRelDiagnostics (the maker's diagnostics library):
// gathers the app and service logs, the temp folder's LorbeRel logs, folder listings and optionally the
// installed applications into one zip archive in the diagnostics folder.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Liberation.Diagnostics.Core;

namespace Liberation.Diagnostics.Diagnostics
{
    public class LorbeRelDiagnostics
    {
        private readonly string _appLogsFolder;
        private readonly string _serviceLogsFolder;
        private readonly string _diagnosticsFolder;
        private readonly string _userTempFolder;
        private readonly string _lorbeRelLocalDataFolder;

        public LorbeRelDiagnostics(string appLogsFolder, string serviceLogsFolder, string diagnosticsFolder,
            string userTempFolder, string lorbeRelLocalDataFolder)
        {
            _appLogsFolder = appLogsFolder;
            _serviceLogsFolder = serviceLogsFolder;
            _diagnosticsFolder = diagnosticsFolder;
            _userTempFolder = userTempFolder;
            _lorbeRelLocalDataFolder = lorbeRelLocalDataFolder;
        }

        /// <summary>Returns the path of the new archive.</summary>
        public Task<string> CreateArchive(DiagnosticsSettings settings)
        {
            return Task.Run(() =>
            {
                Directory.CreateDirectory(_diagnosticsFolder);
                var archivePath = Path.Combine(_diagnosticsFolder, $"Diagnostics_{DateTime.Now:yyyyMMdd_HHmmss}_{Guid.NewGuid():N}.zip");
                using (var archive = ZipFile.Open(archivePath, ZipArchiveMode.Create))
                {
                    AddFiles(archive, _appLogsFolder, "*", "app");
                    AddFiles(archive, _serviceLogsFolder, "*", "service");
                    AddFiles(archive, _userTempFolder, "*LorbeRel*.log", "temp");

                    var folders = new[] { _lorbeRelLocalDataFolder }.Concat(settings.FoldersPaths ?? new string[0]);
                    AddText(archive, "folders.txt", ListFolders(folders, settings.EnumerateSubFolders));
                    if (settings.IncludeInstalledApps)
                    {
                        AddText(archive, "installed-apps.txt", ListInstalledApps());
                    }
                }

                return archivePath;
            });
        }

        private static void AddFiles(ZipArchive archive, string folder, string pattern, string entryFolder)
        {
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                return;
            }

            foreach (var file in Directory.GetFiles(folder, pattern, SearchOption.AllDirectories))
            {
                var entryName = entryFolder + "/" + file.Substring(folder.Length).TrimStart('\\', '/').Replace('\\', '/');
                // Logs are still being written by their owners, so they are read without locking them.
                using (var source = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                using (var target = archive.CreateEntry(entryName).Open())
                {
                    source.CopyTo(target);
                }
            }
        }

        private static void AddText(ZipArchive archive, string entryName, string text)
        {
            using (var writer = new StreamWriter(archive.CreateEntry(entryName).Open(), Encoding.UTF8))
            {
                writer.Write(text);
            }
        }

        private static string ListFolders(System.Collections.Generic.IEnumerable<string> folders, bool enumerateSubFolders)
        {
            var text = new StringBuilder();
            var option = enumerateSubFolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            foreach (var folder in folders.Where(Directory.Exists).Distinct())
            {
                text.AppendLine(folder);
                foreach (var file in Directory.GetFiles(folder, "*", option).Select(f => new FileInfo(f)))
                {
                    text.AppendLine($"  {file.FullName}\t{file.Length}\t{file.LastWriteTime:O}");
                }
            }

            return text.ToString();
        }

        private static string ListInstalledApps()
        {
            var roots = new[] { Environment.SpecialFolder.ProgramFiles, Environment.SpecialFolder.ProgramFilesX86 }
                .Select(Environment.GetFolderPath)
                .Where(p => !string.IsNullOrEmpty(p) && Directory.Exists(p))
                .Distinct();

            return string.Join(Environment.NewLine, roots.SelectMany(Directory.GetDirectories).OrderBy(d => d));
        }
    }
}
