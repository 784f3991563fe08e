/*
 * Data contract for a VPN error: a VpnErrorTypeProxy category plus a message, both fixed by the
 * constructor and only set privately afterwards.
 */
using System.Runtime.Serialization;

namespace LorbeRel.Core.Models.VpnProxy
{
    [DataContract]
    public class VpnErrorProxy
    {
        public VpnErrorProxy(VpnErrorTypeProxy errorType, string errorMessage)
        {
            ErrorType = errorType;
            ErrorMessage = errorMessage;
        }

        [DataMember]
        public VpnErrorTypeProxy ErrorType { get; private set; }

        [DataMember]
        public string ErrorMessage { get; private set; }
    }
}
