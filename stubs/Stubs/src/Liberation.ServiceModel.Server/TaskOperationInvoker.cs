// Stand-in for Liberation.ServiceModel.Server (the maker's IPC hosting): runs a Task-returning operation
// to its end and answers with its result, since Mono's WCF dispatcher would send the Task object itself.
// A Task that ends in an exception is handed on as the TargetInvocationException a synchronous operation
// throws, the only form Mono's dispatcher answers with a fault. net48 only.
#if NETFRAMEWORK
using System;
using System.Reflection;
using System.ServiceModel.Dispatcher;
using System.Threading.Tasks;

namespace Liberation.ServiceModel.Server
{
    public class TaskOperationInvoker : IOperationInvoker
    {
        private readonly IOperationInvoker _inner;

        public TaskOperationInvoker(IOperationInvoker inner)
        {
            _inner = inner;
        }

        public bool IsSynchronous => true;

        public object[] AllocateInputs() => _inner.AllocateInputs();

        public object Invoke(object instance, object[] inputs, out object[] outputs)
        {
            var result = _inner.Invoke(instance, inputs, out outputs);
            if (!(result is Task task))
            {
                return result;
            }

            try
            {
                task.GetAwaiter().GetResult();
            }
            catch (Exception e)
            {
                throw new TargetInvocationException(e);
            }

            var type = task.GetType();
            return type.IsGenericType ? type.GetProperty("Result")?.GetValue(task) : null;
        }

        public IAsyncResult InvokeBegin(object instance, object[] inputs, AsyncCallback callback, object state) =>
            throw new NotSupportedException();

        public object InvokeEnd(object instance, out object[] outputs, IAsyncResult result) =>
            throw new NotSupportedException();
    }
}
#endif
