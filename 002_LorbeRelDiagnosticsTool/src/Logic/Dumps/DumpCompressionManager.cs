/*
 * Links the directory watcher to the file compressor. It waits for the next .dmp file in a folder,
 * zips it on a thread-pool thread and returns the archive's path. The token cancels the wait, but
 * for compression it only prevents a start; a compression already running is not stopped.
 */
using Caliburn.Micro;
using System.Threading;
using System.Threading.Tasks;
using LorbeRel.DiagnosticsTool.Logic.Logging;

namespace LorbeRel.DiagnosticsTool.Logic.Dumps
{
    public class DumpCompressionManager
    {
        private readonly ILog _logger = LogProvider.GetCurrentClassLogger();
        private readonly DirectoryWatcher _directoryWatcher;
        private readonly FileCompressor _fileCompressor;

        public DumpCompressionManager(DirectoryWatcher directoryWatcher, FileCompressor fileCompressor)
        {
            _directoryWatcher = directoryWatcher;
            _fileCompressor = fileCompressor;
        }

        /// <summary>
        /// Waits for the next dump file in the folder and returns the path of its archive.
        /// </summary>
        public async Task<string> CompressNextDump(string dumpsFolder, CancellationToken token)
        {
            // Only .dmp files match, so the .zip the compressor writes into the same folder never
            // satisfies a wait.
            var dumpPath = await _directoryWatcher.WaitForFile(dumpsFolder, "*.dmp", token);
            _logger.Info($"Dump file created: {dumpPath}");

            var archivePath = await Task.Run(() => _fileCompressor.Compress(dumpPath), token);
            _logger.Info($"Dump compressed to {archivePath}");

            return archivePath;
        }
    }
}
