// Stand-in for Liberation.ServiceModel.Server (the maker's IPC hosting): hosts a singleton service over
// net.tcp at localhost, address <service name>/<contract address>. Mono's net.tcp cannot share a port
// between hosts, so each host gets its own port, the one the client stand-in (Liberation.ServiceModel.Client.
// InprocChannelFactory) gives its contract: the appSettings key LorbeRel.ServicePort (default 47620) plus the
// contract's place in the service's start order. It listens on the loopback address only, and joins the
// service's own error handler (the instance's IServiceBehavior), as .NET's ServiceHost does and Mono's does not.
// net48 only.
#if NETFRAMEWORK
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using Liberation.ServiceModel.Client;

namespace Liberation.ServiceModel.Server
{
    public class InprocHostFactory
    {
        public const int DefaultPort = InprocChannelFactory.DefaultPort;
        private readonly Dictionary<string, Uri> _addresses = new Dictionary<string, Uri>();

        public static int Port => InprocChannelFactory.Port;

        /// <summary>
        /// The address of each contract this factory hosted, by contract address.
        /// </summary>
        public IReadOnlyDictionary<string, Uri> Addresses
        {
            get
            {
                lock (_addresses)
                {
                    return new Dictionary<string, Uri>(_addresses);
                }
            }
        }

        public SafeServiceHost Create<T>(T instance, string serviceName, string contractAddress)
            where T : class
        {
            var address = InprocChannelFactory.Address($"{serviceName}/{contractAddress}");
            lock (_addresses)
            {
                _addresses[contractAddress] = address;
            }

            var host = new ServiceHost(instance);
            if (instance is IServiceBehavior behavior)
            {
                host.Description.Behaviors.Add(behavior);
                host.Description.Behaviors.Add(new OperationErrors());
            }

            var endpoint = host.AddServiceEndpoint(typeof(T), InprocChannelFactory.Binding(), address);
            // Mono listens on every address for "localhost".
            endpoint.ListenUri = new UriBuilder(address) { Host = IPAddress.Loopback.ToString() }.Uri;
            foreach (var operation in endpoint.Contract.Operations)
            {
                TaskOperationBehavior.Apply(operation);
            }

            return new SafeServiceHost(host);
        }

        /// <summary>
        /// Mono hands HandleError the TargetInvocationException around an operation's error: the service's error
        /// handlers get the operation's own error, and their fault answers the call, as under .NET. Applied after
        /// the service's own behaviour.
        /// </summary>
        private sealed class OperationErrors : IServiceBehavior
        {
            public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
            {
                foreach (var dispatcher in serviceHostBase.ChannelDispatchers)
                {
                    var handlers = ((ChannelDispatcher)dispatcher).ErrorHandlers;
                    for (var i = 0; i < handlers.Count; i++)
                    {
                        handlers[i] = new OperationError(handlers[i]);
                    }
                }
            }

            public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase,
                Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
            {
            }

            public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
            {
            }
        }

        private sealed class OperationError : IErrorHandler
        {
            private readonly IErrorHandler _handler;

            public OperationError(IErrorHandler handler) => _handler = handler;

            public bool HandleError(Exception error) =>
                _handler.HandleError(error is TargetInvocationException && error.InnerException != null ? error.InnerException : error);

            public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
            {
                _handler.ProvideFault(error, version, ref fault);
                // Mono sends the fault as it is: a duplex client takes it as the call's reply by its RelatesTo (.NET)
                // or its reply action (Mono).
                var request = OperationContext.Current?.IncomingMessageHeaders;
                var operation = OperationContext.Current?.EndpointDispatcher.DispatchRuntime.Operations.FirstOrDefault(o => o.Action == request.Action);
                if (fault != null && operation != null)
                {
                    fault.Headers.Action = operation.ReplyAction;
                    fault.Headers.RelatesTo = request.MessageId;
                }
            }
        }
    }
}
#endif
