// Stands in for the maker's signature check (BrareVan.Validation.FileSigning): a file counts as signed when it
// carries an Authenticode signature whose certificate chains to a trusted root. Unlike the maker's check it does
// not verify the file's hash against the signature; where signatures cannot be read (not Windows) nothing passes.
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace BrareVan.Validation.FileSigning
{
    public static class FileSigningValidator
    {
        public static bool IsValid(string path)
        {
            try
            {
                using (var certificate = new X509Certificate2(X509Certificate.CreateFromSignedFile(path)))
                using (var chain = new X509Chain())
                {
                    return chain.Build(certificate);
                }
            }
            catch (CryptographicException)
            {
                return false;
            }
            catch (PlatformNotSupportedException)
            {
                return false;
            }
        }
    }
}
