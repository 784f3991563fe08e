// Stand-in for Liberation.ServiceModel.Server (the maker's IPC hosting): hosts a singleton service over
// net.tcp at localhost, address <service name>/<contract address>. Mono's net.tcp cannot share a port
// between hosts, so each host gets its own port, the one the client stand-in (Liberation.ServiceModel.Client.
// InprocChannelFactory) gives its contract: the appSettings key LorbeRel.ServicePort (default 47620) plus the
// contract's place in the service's start order. net48 only.
#if NETFRAMEWORK
using System;
using System.Collections.Generic;
using System.ServiceModel;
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
            var endpoint = host.AddServiceEndpoint(typeof(T), InprocChannelFactory.Binding(), address);
            foreach (var operation in endpoint.Contract.Operations)
            {
                TaskOperationBehavior.Apply(operation);
            }

            return new SafeServiceHost(host);
        }
    }
}
#endif
