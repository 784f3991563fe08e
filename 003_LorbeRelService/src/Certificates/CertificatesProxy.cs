/*
 * Exposes a WCF operation that adds a certificate to the certificates repository, and one service
 * instance handles the calls one at a time.
 */
using System;
using System.ServiceModel;
using System.Threading.Tasks;
using LorbeRel.Core.Interfaces.Repositories;
using LorbeRel.ServiceProxy.Certificates;
using X509Certificate2 = System.Security.Cryptography.X509Certificates.X509Certificate2;
using StoreLocation = System.Security.Cryptography.X509Certificates.StoreLocation;

namespace LorbeRel.Service.Certificates
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class CertificatesProxy : ICertificatesProxy
    {
        private readonly ICertificatesRepository _certificatesRepository;

        public CertificatesProxy(ICertificatesRepository certificatesRepository)
        {
            _certificatesRepository = certificatesRepository;
        }

        public Task AddTrustedCertificate(X509Certificate2 cert)
        {
            // Rebuilding from RawData keeps only the encoded certificate, so a private key
            // attached to the passed object is not carried over.
            var certificate = new X509Certificate2(cert.RawData);
            _certificatesRepository.AddCertificate(certificate, true);

            return Task.CompletedTask;
        }
    }
}
