/*
 * A service contract that starts a worker from an analytics database location and switches its
 * event sending on or off.
 */
using System.ServiceModel;
using System.Threading.Tasks;

namespace LorbeRel.ServiceProxy.LibMoose
{
    [ServiceContract]
    public interface ILibMooseProxy
    {
        [OperationContract]
        Task<bool> StartLibMooseWorker(string analyticsDatabaseLocation, bool sendEvents);

        [OperationContract]
        Task<bool> ToggleEventSend(bool doSentEvents);
    }
}
