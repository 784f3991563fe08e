/*
 * A service contract with a single call that asks the service to restart after an update.
 */
using System.ServiceModel;
using System.Threading.Tasks;

namespace LorbeRel.ServiceProxy.Restart
{
    [ServiceContract]
    public interface IRestartProxy
    {
        [OperationContract]
        Task RestartAfterUpdate();
    }
}
