/*
 * A one-way callback from the service to the client; the sender waits for no reply.
 */
using System.ServiceModel;
using LorbeRel.Core.Models.HelpDesk;

namespace LorbeRel.ServiceProxy.HelpDesk
{
    public interface IHelpDeskCallback
    {
        [OperationContract(IsOneWay = true)]
        void OnCallback(CallbackArgs args);
    }
}
