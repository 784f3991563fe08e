// Stand-in for Liberation.ServiceModel.Server (the maker's IPC hosting): hosts a singleton service over
// net.tcp at localhost, port from the appSettings key LorbeRel.ServicePort, address
// <service name>/<contract address>. net48 only.
#if NETFRAMEWORK
using System;
using System.Configuration;
using System.ServiceModel;

namespace Liberation.ServiceModel.Server
{
    public class InprocHostFactory
    {
        public const int DefaultPort = 47620;

        public static int Port =>
            int.TryParse(ConfigurationManager.AppSettings["LorbeRel.ServicePort"], out var port) ? port : DefaultPort;

        public static Uri Address(string serviceName, string contractAddress)
        {
            return new Uri($"net.tcp://localhost:{Port}/{serviceName}/{contractAddress}");
        }

        public SafeServiceHost Create<T>(T instance, string serviceName, string contractAddress)
            where T : class
        {
            var host = new ServiceHost(instance);
            var binding = new NetTcpBinding(SecurityMode.None);
            host.AddServiceEndpoint(typeof(T), binding, Address(serviceName, contractAddress));
            return new SafeServiceHost(host);
        }
    }
}
#endif
