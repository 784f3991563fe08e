/*
 * A service contract that asks whether the service is ready and gets the answer as true or false.
 */
using System.ServiceModel;
using System.Threading.Tasks;

namespace LorbeRel.ServiceProxy.ServiceChannelStatus
{
    [ServiceContract]
    public interface IServiceChannelStatusProxy
    {
        [OperationContract]
        Task<bool> IsServiceReady();
    }
}
