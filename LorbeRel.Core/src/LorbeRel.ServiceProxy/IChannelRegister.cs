using System.ServiceModel;
using System.Threading.Tasks;

namespace LorbeRel.ServiceProxy
{
    /// <summary>
    /// A contract whose clients register a callback channel.
    /// </summary>
    public interface IChannelRegister
    {
        [OperationContract]
        Task RegisterCallback();
    }
}
