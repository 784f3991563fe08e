/*
 * Checks the dump compression manager. It waits for the next dump file to appear in a folder, zips
 * it and removes the original, then returns the archive's path. A cancelled token ends the wait
 * with OperationCanceledException.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using LorbeRel.DiagnosticsTool.Logic.Dumps;
using Xunit;

namespace LorbeRel.Tests.DiagnosticsTool
{
    public class DumpsTests
    {
        [Fact]
        public async Task Next_dump_in_the_folder_is_compressed_and_waiting_can_be_cancelled()
        {
            var folder = Directory.CreateTempSubdirectory().FullName;
            using var container = DiagnosticsToolContainerTests.BuildContainer();
            var manager = container.Resolve<DumpCompressionManager>();

            var compressed = manager.CompressNextDump(folder, CancellationToken.None);
            // The pause lets the wait begin first, so the manager must pick up a file that appears
            // later.
            await Task.Delay(200);
            File.WriteAllText(Path.Combine(folder, "LorbeRel.42.dmp"), "dump");
            // WaitAsync bounds the wait at ten seconds, so a missed file fails the test instead of
            // hanging it.
            var archivePath = await compressed.WaitAsync(TimeSpan.FromSeconds(10));

            Assert.False(File.Exists(Path.Combine(folder, "LorbeRel.42.dmp")));
            using (var archive = ZipFile.OpenRead(archivePath))
            {
                // The archive must hold the dump alone, under its original file name.
                Assert.Equal("LorbeRel.42.dmp", Assert.Single(archive.Entries).Name);
            }

            // A second press cancels the wait; the next run gets a token that is not cancelled.
            var canceller = new Canceller();
            var waiting = manager.CompressNextDump(folder, canceller.Token);
            canceller.Cancel();
            // ThrowsAnyAsync also accepts derived exceptions such as TaskCanceledException.
            await Assert.ThrowsAnyAsync<OperationCanceledException>(() => waiting);
            Assert.False(canceller.Token.IsCancellationRequested);
        }
    }
}
