/*
 * Keeps an in-memory list of trusted certificates, matched by thumbprint under one lock, and
 * writes each trusted one into the current user's root store as well.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using LorbeRel.Core.Interfaces.Repositories;

namespace LorbeRel.Infrastructure.Certificates
{
    /// <summary>
    /// Certificates the service trusts; a trusted one is also added to the user's root store.
    /// </summary>
    public class EmbeddedCertificatesRepository : ICertificatesRepository
    {
        private readonly object _lock = new object();
        private readonly List<X509Certificate2> _trusted = new List<X509Certificate2>();

        public void AddCertificate(X509Certificate2 certificate, bool trusted)
        {
            // Untrusted certificates are neither kept nor written to the store.
            if (!trusted)
            {
                return;
            }

            lock (_lock)
            {
                // Keeps one entry per thumbprint, so adding the same certificate twice leaves one.
                if (_trusted.All(c => c.Thumbprint != certificate.Thumbprint))
                {
                    _trusted.Add(certificate);
                }
            }

            // Runs outside the lock and on every trusted call, including repeats.
            using (var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
            {
                store.Open(OpenFlags.ReadWrite);
                store.Add(certificate);
            }
        }

        public bool IsTrusted(X509Certificate2 certificate)
        {
            lock (_lock)
            {
                // Null is never trusted.
                return certificate != null && _trusted.Any(c => c.Thumbprint == certificate.Thumbprint);
            }
        }
    }
}
