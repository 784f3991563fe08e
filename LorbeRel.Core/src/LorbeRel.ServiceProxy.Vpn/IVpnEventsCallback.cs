/*
 * Callbacks the service sends the client for state changes, errors and reconnects after errors;
 * each is one-way, so the service does not wait on the client.
 */
using System.ServiceModel;
using LorbeRel.Core.Models.VpnProxy;

namespace LorbeRel.ServiceProxy.Vpn
{
    public interface IVpnEventsCallback
    {
        [OperationContract(IsOneWay = true)]
        void OnStateChanged(VpnStateChangedArgsProxy e);

        [OperationContract(IsOneWay = true)]
        void OnErrorOccured(VpnErrorOccuredArgsProxy e);

        [OperationContract(IsOneWay = true)]
        void OnVpnReconnectOnErrorOccurred(VpnReconnectOnErrorOccurredEventArgsProxy e);
    }
}
