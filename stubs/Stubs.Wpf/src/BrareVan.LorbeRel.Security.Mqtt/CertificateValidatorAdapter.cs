// Stands in for the maker's security library (BrareVan.LorbeRel.Security.Mqtt.CertificateValidatorAdapter): no MQTT broker is reached, so no certificate is accepted.
using System.Security.Cryptography.X509Certificates;

namespace BrareVan.LorbeRel.Security.Mqtt
{
    public class CertificateValidatorAdapter
    {
        public bool Validate(X509Certificate2 certificate) => false;
    }
}
