using Microsoft.Win32;

namespace LorbeRel.DiagnosticsTool.Logic.Dumps
{
    /// <summary>
    /// Windows Error Reporting's local dumps settings for one executable, so a crash while the tool
    /// waits also leaves a full dump in the dumps folder.
    /// </summary>
    public class DumpRegistry
    {
        private const string LocalDumpsKey = @"SOFTWARE\Microsoft\Windows\Windows Error Reporting\LocalDumps";
        private const int FullDump = 2;

        public void Register(string exeName, string dumpsFolder)
        {
            using (var key = Registry.LocalMachine.CreateSubKey($@"{LocalDumpsKey}\{exeName}"))
            {
                key.SetValue("DumpFolder", dumpsFolder, RegistryValueKind.ExpandString);
                key.SetValue("DumpType", FullDump, RegistryValueKind.DWord);
                key.SetValue("DumpCount", 1, RegistryValueKind.DWord);
            }
        }

        public void Unregister(string exeName)
        {
            Registry.LocalMachine.DeleteSubKeyTree($@"{LocalDumpsKey}\{exeName}", false);
        }
    }
}
