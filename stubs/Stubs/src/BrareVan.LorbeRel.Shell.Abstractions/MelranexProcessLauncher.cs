// Stands in for the maker's shell library (BrareVan.LorbeRel.Shell.Abstractions.MelranexProcessLauncher): starts a
// file only when its signature passes the signature check, and waits for it to end.
using System.Diagnostics;
using BrareVan.Validation.FileSigning;

namespace BrareVan.LorbeRel.Shell.Abstractions
{
    public class MelranexProcessLauncher : IMelranexProcessLauncher
    {
        /// <summary>The process's exit code; null when the file is not validly signed and so is not started.</summary>
        public int? LaunchWithValidationAndWait(string path, string arguments)
        {
            if (!FileSigningValidator.IsValid(path))
            {
                return null;
            }

            using (var process = Process.Start(new ProcessStartInfo(path, arguments) { UseShellExecute = false }))
            {
                process.WaitForExit();
                return process.ExitCode;
            }
        }
    }
}
