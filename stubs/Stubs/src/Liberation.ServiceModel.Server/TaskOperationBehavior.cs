// Stand-in for Liberation.ServiceModel.Server (the maker's IPC hosting): describes a Task<T> operation's
// reply as T (Task as no value) and runs it through TaskOperationInvoker. net48 only.
#if NETFRAMEWORK
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Threading.Tasks;

namespace Liberation.ServiceModel.Server
{
    public class TaskOperationBehavior : IOperationBehavior
    {
        public static void Apply(OperationDescription operation)
        {
            var returnType = operation.SyncMethod?.ReturnType;
            if (returnType == null || !typeof(Task).IsAssignableFrom(returnType) || operation.Messages.Count < 2)
            {
                return;
            }

            var returnValue = operation.Messages[1].Body.ReturnValue;
            if (returnValue != null)
            {
                returnValue.Type = returnType.IsGenericType ? returnType.GetGenericArguments()[0] : typeof(void);
            }

            operation.Behaviors.Add(new TaskOperationBehavior());
        }

        public void ApplyDispatchBehavior(OperationDescription operationDescription, DispatchOperation dispatchOperation)
        {
            dispatchOperation.Invoker = new TaskOperationInvoker(dispatchOperation.Invoker);
        }

        public void AddBindingParameters(OperationDescription operationDescription, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(OperationDescription operationDescription, ClientOperation clientOperation)
        {
        }

        public void Validate(OperationDescription operationDescription)
        {
        }
    }
}
#endif
