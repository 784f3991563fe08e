/*
 * Launches the app's executable through the shell, with the executable's own folder as working
 * directory, and does not wait for it.
 */
using System.Diagnostics;
using System.IO;

namespace LorbeRel.DiagnosticsTool.Logic.Diagnostics
{
    public class AppStarter
    {
        public void Start(string appExeLocation)
        {
            Process.Start(new ProcessStartInfo(appExeLocation)
            {
                UseShellExecute = true,
                WorkingDirectory = Path.GetDirectoryName(appExeLocation)
            });
        }
    }
}
