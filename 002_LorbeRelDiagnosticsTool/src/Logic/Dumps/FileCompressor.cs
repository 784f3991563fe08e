using System.IO;
using System.IO.Compression;

namespace LorbeRel.DiagnosticsTool.Logic.Dumps
{
    public class FileCompressor
    {
        /// <summary>
        /// Zips the file beside itself, removes the original and returns the archive's path.
        /// </summary>
        public string Compress(string filePath)
        {
            var archivePath = Path.ChangeExtension(filePath, ".zip");
            using (var archive = ZipFile.Open(archivePath, ZipArchiveMode.Create))
            {
                archive.CreateEntryFromFile(filePath, Path.GetFileName(filePath), CompressionLevel.Optimal);
            }

            File.Delete(filePath);
            return archivePath;
        }
    }
}
