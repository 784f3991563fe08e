/*
 * A service contract through which a client asks the service to add a certificate as trusted.
 */
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Threading.Tasks;

namespace LorbeRel.ServiceProxy.Certificates
{
    [ServiceContract]
    public interface ICertificatesProxy
    {
        [OperationContract]
        Task AddTrustedCertificate(X509Certificate2 cert);
    }
}
