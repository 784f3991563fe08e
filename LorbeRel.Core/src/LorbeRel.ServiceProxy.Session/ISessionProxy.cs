/*
 * A service contract that returns either a newly generated Guid or the current session Guid from
 * the service.
 */
using System;
using System.ServiceModel;
using System.Threading.Tasks;

namespace LorbeRel.ServiceProxy.Session
{
    [ServiceContract]
    public interface ISessionProxy
    {
        [OperationContract]
        Task<Guid> GenerateGuid();

        [OperationContract]
        Task<Guid> GetSession();
    }
}
