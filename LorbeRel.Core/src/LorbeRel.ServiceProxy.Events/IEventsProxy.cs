/*
 * A service contract for storing events as JSON strings, either by type or in an unprocessed pool,
 * for reading them back and for emptying that pool.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;

namespace LorbeRel.ServiceProxy.Events
{
    [ServiceContract]
    public interface IEventsProxy
    {
        [OperationContract]
        Task SaveEvent(string eventJson, string eventType);

        /// <summary>
        /// Unprocessed events carry no type, and the get and clear calls act on the whole pool.
        /// </summary>
        [OperationContract]
        Task SaveUnprocessedEvent(string eventJson);

        [OperationContract]
        Task<IEnumerable<string>> GetEvents(string eventType);

        [OperationContract]
        Task<IEnumerable<string>> GetUnprocessedEvents();

        [OperationContract]
        Task ClearUnprocessedEvents();
    }
}
