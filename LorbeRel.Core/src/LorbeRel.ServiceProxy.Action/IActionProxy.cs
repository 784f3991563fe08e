using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;

namespace LorbeRel.ServiceProxy.Action
{
    /// <summary>
    /// Actions the app hands to the service to keep (as JSON, by name) until it reads them back.
    /// </summary>
    [ServiceContract]
    public interface IActionProxy
    {
        [OperationContract]
        Task SaveAction(string actionName, string actionJson);

        [OperationContract]
        Task<IEnumerable<string>> GetActions(string actionName);
    }
}
