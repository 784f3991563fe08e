/*
 * A service contract that sends split tunneling settings to the service and asks for its current
 * split tunneling status.
 */
using System.ServiceModel;
using System.Threading.Tasks;
using LorbeRel.Core.SplitTunneling;

namespace LorbeRel.ServiceProxy.SplitTunneling
{
    [ServiceContract]
    public interface ISplitTunnelingProxy
    {
        [OperationContract]
        Task SetSplitTunnelingSettings(SplitTunnelingSettingsProxy settings);

        [OperationContract]
        Task<SplitTunnelingStatus> GetSplitTunnelingStatus();
    }
}
