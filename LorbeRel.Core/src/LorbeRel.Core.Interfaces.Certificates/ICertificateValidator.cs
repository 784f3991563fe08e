/*
 * Declares a check of a certificate with its chain and SSL policy errors, matching the inputs of
 * TLS validation callbacks.
 */
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace LorbeRel.Core.Interfaces.Certificates
{
    public interface ICertificateValidator
    {
        bool IsValid(X509Certificate2 certificate, X509Chain chain, SslPolicyErrors errors);
    }
}
