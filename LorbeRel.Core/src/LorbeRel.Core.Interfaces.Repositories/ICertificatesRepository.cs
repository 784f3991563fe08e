/*
 * Declares storing a certificate with a trusted flag, and asking whether a certificate is trusted.
 */
using System.Security.Cryptography.X509Certificates;

namespace LorbeRel.Core.Interfaces.Repositories
{
    public interface ICertificatesRepository
    {
        void AddCertificate(X509Certificate2 certificate, bool trusted);

        bool IsTrusted(X509Certificate2 certificate);
    }
}
