// Stands in for the maker's signature check (BrareVan.Validation.FileSigning): no Authenticode check
// exists here, so a file counts as signed only when a detached "<file>.sig" holding its SHA-256 lies beside it.
using System;
using System.IO;
using System.Security.Cryptography;

namespace BrareVan.Validation.FileSigning
{
    public static class FileSigningValidator
    {
        public static bool IsValid(string path)
        {
            var signature = path + ".sig";
            if (!File.Exists(signature))
            {
                return false;
            }

            using (var sha = SHA256.Create())
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                var hash = BitConverter.ToString(sha.ComputeHash(stream)).Replace("-", string.Empty);
                return string.Equals(hash, File.ReadAllText(signature).Trim(), StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
