/*
 * A service contract that starts or stops the threat protection service and asks whether it is
 * running.
 */
using System.ServiceModel;
using System.Threading.Tasks;

namespace LorbeRel.ServiceProxy.ThreatProtection
{
    [ServiceContract]
    public interface IThreatProtectionProxy
    {
        [OperationContract]
        Task StartThreatProtectionService();

        [OperationContract]
        Task StopThreatProtectionService();

        [OperationContract]
        Task<bool> IsRunning();
    }
}
