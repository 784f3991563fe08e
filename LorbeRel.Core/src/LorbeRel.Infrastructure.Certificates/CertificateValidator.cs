/*
 * Accepts a server certificate when TLS reported no policy errors, and otherwise only if the
 * repository trusts that exact certificate; the chain argument is not consulted.
 */
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using LorbeRel.Core.Interfaces.Certificates;
using LorbeRel.Core.Interfaces.Repositories;

namespace LorbeRel.Infrastructure.Certificates
{
    public class CertificateValidator : ICertificateValidator
    {
        private readonly ICertificatesRepository _repository;

        public CertificateValidator(ICertificatesRepository repository)
        {
            _repository = repository;
        }

        public bool IsValid(X509Certificate2 certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None || _repository.IsTrusted(certificate);
        }
    }
}
