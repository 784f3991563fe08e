// Stand-in for the Liberation diagnostics library (Liberation.Diagnostics.Diagnostics.LorbeRelDiagnostics):
// zips the app and service log folders into a diagnostics archive.
using System;
using System.IO;
using System.IO.Compression;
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
        private readonly string _appFolder;

        public LorbeRelDiagnostics(string appLogsFolder, string serviceLogsFolder, string diagnosticsFolder,
            string userTempFolder, string appFolder)
        {
            _appLogsFolder = appLogsFolder;
            _serviceLogsFolder = serviceLogsFolder;
            _diagnosticsFolder = diagnosticsFolder;
            _userTempFolder = userTempFolder;
            _appFolder = appFolder;
        }

        public Task<string> CreateArchive(DiagnosticsSettings settings)
        {
            return Task.Run(() =>
            {
                Directory.CreateDirectory(_diagnosticsFolder);
                var archivePath = Path.Combine(_diagnosticsFolder, $"diagnostics-{DateTime.UtcNow:yyyyMMddHHmmss}.zip");
                using (var archive = ZipFile.Open(archivePath, ZipArchiveMode.Create))
                {
                    AddFolder(archive, _appLogsFolder, "app-logs");
                    AddFolder(archive, _serviceLogsFolder, "service-logs");
                }

                return archivePath;
            });
        }

        private static void AddFolder(ZipArchive archive, string folder, string entryPrefix)
        {
            if (!Directory.Exists(folder))
            {
                return;
            }

            foreach (var file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
            {
                var relative = file.Substring(folder.Length).TrimStart(Path.DirectorySeparatorChar, '/', '\\');
                using (var source = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (var target = archive.CreateEntry(entryPrefix + "/" + relative.Replace('\\', '/')).Open())
                {
                    source.CopyTo(target);
                }
            }
        }
    }
}
