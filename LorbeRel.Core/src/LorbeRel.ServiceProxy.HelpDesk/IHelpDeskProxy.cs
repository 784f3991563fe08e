/*
 * A service contract for feedback. It is duplex, so clients get IHelpDeskCallback calls after
 * calling RegisterCallback.
 */
using System.ServiceModel;
using System.Threading.Tasks;
using LorbeRel.Core.Models.HelpDesk;

namespace LorbeRel.ServiceProxy.HelpDesk
{
    [ServiceContract(CallbackContract = typeof(IHelpDeskCallback))]
    public interface IHelpDeskProxy
    {
        [OperationContract]
        Task SendFeedback(FeedbackArgs args);

        [OperationContract]
        Task<bool> CanSendFeedback(FeedbackFormTypes type);

        /// <summary>
        /// This needs a duplex channel, because the contract declares a callback type.
        /// </summary>
        [OperationContract]
        Task RegisterCallback();
    }
}
