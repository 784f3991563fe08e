// Stand-in for Liberation.ServiceModel.Server (the maker's IPC hosting): hosts a singleton service over
// net.tcp at localhost, address <service name>/<contract address>. Mono's net.tcp cannot share a port
// between hosts, so each host gets its own port: the appSettings key LorbeRel.ServicePort (default 47620)
// plus the number of hosts this factory opened before it. net48 only.
#if NETFRAMEWORK
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ServiceModel;

namespace Liberation.ServiceModel.Server
{
    public class InprocHostFactory
    {
        public const int DefaultPort = 47620;
        private readonly Dictionary<string, Uri> _addresses = new Dictionary<string, Uri>();

        public static int Port =>
            int.TryParse(ConfigurationManager.AppSettings["LorbeRel.ServicePort"], out var port) ? port : DefaultPort;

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
            Uri address;
            lock (_addresses)
            {
                address = new Uri($"net.tcp://localhost:{Port + _addresses.Count}/{serviceName}/{contractAddress}");
                _addresses[contractAddress] = address;
            }

            var host = new ServiceHost(instance);
            var endpoint = host.AddServiceEndpoint(typeof(T), new NetTcpBinding(SecurityMode.None), address);
            foreach (var operation in endpoint.Contract.Operations)
            {
                TaskOperationBehavior.Apply(operation);
            }

            return new SafeServiceHost(host);
        }
    }
}
#endif
