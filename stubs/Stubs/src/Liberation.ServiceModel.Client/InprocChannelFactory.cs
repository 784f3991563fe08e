// Stand-in for Liberation.ServiceModel.Client (the maker's IPC client): opens a channel to a contract the hosting
// stand-in (Liberation.ServiceModel.Server.InprocHostFactory) serves, over net.tcp at localhost. Mono's net.tcp cannot
// share a port between hosts, so each of the service's endpoints has its own port: the appSettings key
// LorbeRel.ServicePort (default 47620) plus the endpoint's place in the order the service opens them.
using System;
using System.Configuration;
using System.ServiceModel;

namespace Liberation.ServiceModel.Client
{
    public class InprocChannelFactory
    {
        public const int DefaultPort = 47620;

        // The service's endpoints in the order Service.Start opens them.
        private static readonly string[] Endpoints =
        {
            "ConnectionManager", "SettingsManager", "SessionManager", "ActionsManager", "EventsManager", "HelpDeskManager",
            "CertificatesManager", "RemoteConfigManager", "RestartManager", "ThreatProtection", "SplitTunnelingManager",
            "ServiceChannelStatusManager", "LibMoose", "UserProxyManager"
        };

        public static int Port =>
            int.TryParse(ConfigurationManager.AppSettings["LorbeRel.ServicePort"], out var port) ? port : DefaultPort;

        /// <summary>
        /// The address of "service name/contract address" at localhost, on its contract's port.
        /// </summary>
        public static Uri Address(string address)
        {
            var index = Array.IndexOf(Endpoints, address.Substring(address.LastIndexOf('/') + 1));
            if (index < 0)
            {
                throw new ArgumentException($"No port is set aside for {address}", nameof(address));
            }

            return new Uri($"net.tcp://localhost:{Port + index}/{address}");
        }

        /// <summary>
        /// The binding both ends use: no security on localhost, and sessions that stay open while idle (the app keeps
        /// its channels for its life).
        /// </summary>
        public static NetTcpBinding Binding() =>
            new NetTcpBinding(SecurityMode.None) { ReceiveTimeout = TimeSpan.MaxValue };

        public InprocChannel<T> Create<T>(string address)
            where T : class =>
            new InprocChannel<T>(new ChannelFactory<T>(Binding(), new EndpointAddress(Address(address))));

        /// <summary>
        /// A channel to a contract with a callback contract; the service's callbacks come to <paramref name="callback"/>.
        /// </summary>
        public InprocChannel<T> Create<T>(object callback, string address)
            where T : class =>
            new InprocChannel<T>(new DuplexChannelFactory<T>(new InstanceContext(callback), Binding(), new EndpointAddress(Address(address))));
    }
}
