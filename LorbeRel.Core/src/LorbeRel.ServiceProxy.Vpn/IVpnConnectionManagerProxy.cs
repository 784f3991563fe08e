/*
 * A duplex service contract to connect, disconnect and query the current VPN connection;
 * RegisterCallback lets the client receive IVpnEventsCallback notifications.
 */
using System.ServiceModel;
using System.Threading.Tasks;
using LorbeRel.Core.Models.VpnProxy;

namespace LorbeRel.ServiceProxy.Vpn
{
    [ServiceContract(CallbackContract = typeof(IVpnEventsCallback))]
    public interface IVpnConnectionManagerProxy
    {
        [OperationContract]
        Task Connect(VpnConnectionProxy connection);

        [OperationContract]
        Task Disconnect();

        [OperationContract]
        Task<VpnConnectionStatusProxy> GetCurrentConnection();

        [OperationContract]
        Task RegisterCallback();
    }
}
