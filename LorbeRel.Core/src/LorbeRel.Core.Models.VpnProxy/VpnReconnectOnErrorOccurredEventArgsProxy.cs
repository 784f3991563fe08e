/*
 * Data contract for an error seen while reconnecting: its text and VpnReconnectErrorTypeProxy
 * category, both fixed by the constructor behind private setters.
 */
using System.Runtime.Serialization;

namespace LorbeRel.Core.Models.VpnProxy
{
    [DataContract]
    public class VpnReconnectOnErrorOccurredEventArgsProxy
    {
        public VpnReconnectOnErrorOccurredEventArgsProxy(string errorText, VpnReconnectErrorTypeProxy errorType)
        {
            ErrorText = errorText;
            ErrorType = errorType;
        }

        [DataMember]
        public string ErrorText { get; private set; }

        [DataMember]
        public VpnReconnectErrorTypeProxy ErrorType { get; private set; }
    }
}
