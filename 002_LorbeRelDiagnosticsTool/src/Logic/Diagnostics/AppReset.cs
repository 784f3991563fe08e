/*
 * Kills every running process with the given names and empties a local data folder, keeping only
 * its logs subfolder. The two steps are separate calls, and LorbeRelAppReset calls StopProcesses
 * before ClearData.
 */
using Caliburn.Micro;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using LorbeRel.DiagnosticsTool.Logic.Logging;

namespace LorbeRel.DiagnosticsTool.Logic.Diagnostics
{
    /// <summary>
    /// Closes the app's processes and clears its local data.
    /// </summary>
    public class AppReset
    {
        private const string LogsFolderName = "logs";
        private readonly ILog _logger = LogProvider.GetCurrentClassLogger();

        public void StopProcesses(params string[] processNames)
        {
            // Matches for all names are flattened into one sequence. A name with no running
            // process adds nothing, and an empty array does nothing.
            foreach (var process in processNames.SelectMany(Process.GetProcessesByName))
            {
                using (process)
                {
                    _logger.Info($"Stopping {process.ProcessName} ({process.Id})");
                    process.Kill();
                    // Waits with no time limit until the process has ended, so the caller's next
                    // step runs only after it is gone.
                    process.WaitForExit();
                }
            }
        }

        /// <summary>
        /// Deletes everything in the app's local data folder but its logs, which the diagnostics still send.
        /// </summary>
        public void ClearData(string appDataFolder)
        {
            // A missing folder is not an error, since there is nothing to clear.
            if (!Directory.Exists(appDataFolder))
            {
                return;
            }

            _logger.Info($"Clearing {appDataFolder}");
            // Only top-level subfolders named logs, in any letter case, survive. Every other
            // subfolder is deleted with its contents, and the next loop deletes every file lying
            // directly in the folder.
            foreach (var folder in Directory.GetDirectories(appDataFolder)
                         .Where(f => !string.Equals(Path.GetFileName(f), LogsFolderName, StringComparison.OrdinalIgnoreCase)))
            {
                Directory.Delete(folder, true);
            }

            foreach (var file in Directory.GetFiles(appDataFolder))
            {
                File.Delete(file);
            }
        }
    }
}
