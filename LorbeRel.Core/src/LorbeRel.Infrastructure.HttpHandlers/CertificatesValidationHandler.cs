/*
 * An HttpClientHandler that lets the given validator decide whether a server certificate is
 * accepted, passing it the platform's chain and policy errors.
 */
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using LorbeRel.Core.Interfaces.Certificates;

namespace LorbeRel.Infrastructure.HttpHandlers
{
    public class CertificatesValidationHandler : HttpClientHandler
    {
        public CertificatesValidationHandler(ICertificateValidator validator)
        {
            // A certificate that is not already an X509Certificate2 is converted first.
            ServerCertificateCustomValidationCallback = (message, certificate, chain, errors) =>
                validator.IsValid(certificate as X509Certificate2 ?? new X509Certificate2(certificate), chain, errors);
        }
    }
}
