/*
 * Waits for a new file matching a filter to appear in a folder, then polls every half second until
 * the file can be opened exclusively, which happens once its writer has closed it. Cancelling the
 * token ends either wait with a cancellation exception.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace LorbeRel.DiagnosticsTool.Logic.Dumps
{
    public class DirectoryWatcher
    {
        private static readonly TimeSpan RetryDelay = TimeSpan.FromMilliseconds(500);

        /// <summary>
        /// Completes with the path of the first file created in the folder once its writer has
        /// closed it.
        /// </summary>
        public async Task<string> WaitForFile(string folder, string filter, CancellationToken token)
        {
            // RunContinuationsAsynchronously keeps the code after the await from running on the
            // watcher's event thread inside TrySetResult.
            var created = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
            using (var watcher = new FileSystemWatcher(folder, filter))
            using (token.Register(() => created.TrySetCanceled(token)))
            {
                // TrySetResult ignores any later file, so only the first creation after
                // EnableRaisingEvents counts.
                watcher.Created += (s, e) => created.TrySetResult(e.FullPath);
                watcher.EnableRaisingEvents = true;

                var path = await created.Task;
                while (!IsWritten(path))
                {
                    await Task.Delay(RetryDelay, token);
                }

                return path;
            }
        }

        private static bool IsWritten(string path)
        {
            try
            {
                // Opening with FileShare.None throws IOException while any other handle to the
                // file is open, including the writer's.
                using (new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    return true;
                }
            }
            catch (IOException)
            {
                return false;
            }
        }
    }
}
