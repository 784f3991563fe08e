/*
 * Creates a directory if it does not exist yet, and does nothing for a null or empty path.
 */
using System.IO;

namespace LorbeRel.Shared
{
    public static class PathExtensions
    {
        public static void EnsureDirectoryExists(string directory)
        {
            if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
        }
    }
}
