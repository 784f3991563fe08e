using System;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Liberation.ServiceModel.Server;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LorbeRel.Service.Tests
{
    /// <summary>
    /// Starts the service once through its own start (OnStart) and opens client channels to its endpoints.
    /// </summary>
    public sealed class ServiceFixture : IDisposable
    {
        private readonly TestableService _service = new TestableService();

        public ServiceFixture()
        {
            Start();
        }

        public IContainer Container =>
            (IContainer)typeof(LorbeRelService).GetField("_container", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_service);

        public T Channel<T>(string endpoint) => Open(new ChannelFactory<T>(new NetTcpBinding(SecurityMode.None), Address(endpoint)));

        public T DuplexChannel<T>(object callback, string endpoint) =>
            Open(new DuplexChannelFactory<T>(new InstanceContext(callback), new NetTcpBinding(SecurityMode.None), Address(endpoint)));

        /// <summary>
        /// Stops the service and starts it again (a new container over the same settings file).
        /// </summary>
        public void Restart()
        {
            _service.Stop();
            Start();
        }

        public void Dispose() => _service.Stop();

        private void Start()
        {
            _service.Start();
            for (var i = 0; i < 300 && !ServiceReady(); i++)
            {
                Thread.Sleep(100);
            }
        }

        private bool ServiceReady()
        {
            try
            {
                using (new System.Net.Sockets.TcpClient("localhost", Address("UserProxyManager").Uri.Port))
                {
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        private EndpointAddress Address(string endpoint) => new EndpointAddress(Container.Resolve<InprocHostFactory>().Addresses[endpoint]);

        /// <summary>
        /// Mono's WCF client cannot call Task operations: the reply is read as T and handed back as a finished Task.
        /// </summary>
        private static T Open<T>(ChannelFactory<T> factory)
        {
            foreach (var operation in factory.Endpoint.Contract.Operations)
            {
                var returnType = operation.SyncMethod?.ReturnType;
                TaskOperationBehavior.Apply(operation);
                if (returnType != null && typeof(Task).IsAssignableFrom(returnType))
                {
                    operation.Behaviors.Add(new TaskReply(returnType.IsGenericType ? returnType.GetGenericArguments()[0] : null));
                }
            }

            return factory.CreateChannel();
        }

        private sealed class TaskReply : IOperationBehavior, IClientMessageFormatter
        {
            private readonly Type _result;
            private IClientMessageFormatter _inner;

            public TaskReply(Type result) => _result = result;

            public void ApplyClientBehavior(OperationDescription operation, ClientOperation client)
            {
                _inner = client.Formatter;
                client.Formatter = this;
            }

            public Message SerializeRequest(MessageVersion version, object[] parameters) => _inner.SerializeRequest(version, parameters);

            public object DeserializeReply(Message message, object[] parameters)
            {
                var reply = _inner.DeserializeReply(message, parameters);
                return _result == null
                    ? Task.CompletedTask
                    : typeof(Task).GetMethod(nameof(Task.FromResult)).MakeGenericMethod(_result).Invoke(null, new[] { reply });
            }

            public void AddBindingParameters(OperationDescription operation, BindingParameterCollection parameters)
            {
            }

            public void ApplyDispatchBehavior(OperationDescription operation, DispatchOperation dispatch)
            {
            }

            public void Validate(OperationDescription operation)
            {
            }
        }

        private sealed class TestableService : LorbeRelService
        {
            public void Start() => OnStart(Array.Empty<string>());

            public new void Stop() => OnStop();
        }
    }

    [CollectionDefinition("service")]
    public class ServiceCollection : ICollectionFixture<ServiceFixture>
    {
    }
}
