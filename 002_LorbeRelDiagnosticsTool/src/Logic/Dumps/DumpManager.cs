/*
 * Produces a compressed full-memory dump of an executable. CreateDump registers Windows Error
 * Reporting local dumps for the executable and starts waiting for the next .dmp file in the
 * folder. If the process runs, it writes the dump itself through dbghelp's MiniDumpWriteDump;
 * otherwise it keeps waiting for a crash dump. The registration is removed on every exit,
 * including cancellation and failure.
 */
using Caliburn.Micro;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using LorbeRel.DiagnosticsTool.Logic.Logging;
using Microsoft.Win32.SafeHandles;

namespace LorbeRel.DiagnosticsTool.Logic.Dumps
{
    /// <summary>
    /// Writes a full dump of a running executable into the dumps folder and hands back the compressed dump.
    /// </summary>
    public class DumpManager
    {
        /// <summary>
        /// MiniDumpWriteDump's dump type for full memory; DumpRegistry writes the same value as
        /// DumpType.
        /// </summary>
        private const int MiniDumpWithFullMemory = 2;

        private readonly ILog _logger = LogProvider.GetCurrentClassLogger();
        private readonly DumpRegistry _dumpRegistry;
        private readonly DumpCompressionManager _dumpCompressionManager;

        public DumpManager(DumpRegistry dumpRegistry, DumpCompressionManager dumpCompressionManager)
        {
            _dumpRegistry = dumpRegistry;
            _dumpCompressionManager = dumpCompressionManager;
        }

        public async Task<string> CreateDump(string exeName, string dumpsFolder, CancellationToken token)
        {
            Directory.CreateDirectory(dumpsFolder);
            // Registration comes before the wait, so a crash dump written by Windows Error
            // Reporting also ends the wait.
            _dumpRegistry.Register(exeName, dumpsFolder);
            try
            {
                // Watching starts first, so the dump written below cannot be missed.
                var compressed = _dumpCompressionManager.CompressNextDump(dumpsFolder, token);
                // GetProcessesByName takes the name without its extension, so LorbeRel.exe is
                // looked up as LorbeRel. Only the first matching process is dumped.
                var process = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(exeName)).FirstOrDefault();
                if (process != null)
                {
                    // The native call blocks, so it runs on a thread-pool thread.
                    await Task.Run(() => WriteDump(process, dumpsFolder), token);
                }
                else
                {
                    _logger.Info($"{exeName} is not running; waiting for a crash dump");
                }

                // With no running process, this waits until a crash dump appears or the token is
                // cancelled.
                return await compressed;
            }
            finally
            {
                _dumpRegistry.Unregister(exeName);
            }
        }

        private void WriteDump(Process process, string dumpsFolder)
        {
            // The name joins the process name, its id and a local time stamp to the second, in
            // yyyyMMddHHmmss form.
            var dumpPath = Path.Combine(dumpsFolder, $"{process.ProcessName}.{process.Id}.{DateTime.Now:yyyyMMddHHmmss}.dmp");
            _logger.Info($"Writing dump of {process.ProcessName} ({process.Id}) to {dumpPath}");
            // FileShare.None keeps the watcher's exclusive-open check failing until this stream
            // closes at the end of the using block, so compression never reads a half-written
            // dump.
            using (var file = new FileStream(dumpPath, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
            {
                if (!MiniDumpWriteDump(process.Handle, (uint)process.Id, file.SafeFileHandle, MiniDumpWithFullMemory,
                        IntPtr.Zero, IntPtr.Zero, IntPtr.Zero))
                {
                    // SetLastError on the import keeps the native error code available here, and
                    // it is turned into an HRESULT.
                    throw new IOException($"Dump of {process.ProcessName} failed", Marshal.GetHRForLastWin32Error());
                }
            }
        }

        [DllImport("dbghelp.dll", SetLastError = true)]
        private static extern bool MiniDumpWriteDump(IntPtr hProcess, uint processId, SafeFileHandle hFile, int dumpType,
            IntPtr exceptionParam, IntPtr userStreamParam, IntPtr callbackParam);
    }
}
