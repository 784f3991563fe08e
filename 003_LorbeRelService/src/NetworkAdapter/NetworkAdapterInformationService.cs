/*
 * Finds the network adapter this machine uses to reach outside hosts and reports its description
 * with one IPv4 and one IPv6 address. The host list from the DNS hosts provider goes to
 * GetLocalIp, which yields the local IPv4 address the OS picks for routing.
 * GetMainNetworkInterface then finds the interface that owns that address, and
 * GetNetworkAdapterInformation reads its addresses. Any failure along the way is logged and makes
 * the result null.
 */
using LorbeRel.Core.Abstract.Log.Logging;
using LorbeRel.Core.Interfaces.NetworkAdapter;
using LorbeRel.Core.Interfaces.Settings;
using LorbeRel.Core.Models.NetworkAdapter;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace LorbeRel.Service.NetworkAdapter
{
    public class NetworkAdapterInformationService : INetworkAdapterInformationService
    {
        private readonly IDnsHosts _pingDnsHosts;
        private readonly ILog _log = LogProvider.GetCurrentClassLogger();

        public NetworkAdapterInformationService(IDnsHosts pingableHosts)
        {
            _pingDnsHosts = pingableHosts;
        }

        public async Task<NetworkAdapterInformation> GetMainNetworkAdapterInformation()
        {
            try
            {
                var localIP = GetLocalIp(await _pingDnsHosts.Addresses());
                var mainNetworkInterface = GetMainNetworkInterface(localIP);

                return GetNetworkAdapterInformation(mainNetworkInterface);

            }
            catch (Exception e)
            {
                _log.Error("Failed to set main LAN adapter information: " + e);
            }

            return null;
        }

        private string GetLocalIp(IEnumerable<string> addressesToCheck)
        {
            var localIP = string.Empty;

            foreach (var address in addressesToCheck)
            {
                try
                {
                    using (var socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.IP))
                    {
                        // Connecting a UDP socket sends no packets. It only makes the OS choose a
                        // route, so LocalEndPoint then holds the local address used to reach that
                        // host. A host that fails is logged and the next one is tried.
                        socket.Connect(address, 65530);

                        if (socket.LocalEndPoint is IPEndPoint endPoint)
                        {
                            localIP = endPoint.Address.ToString();
                        }
                    }

                    if (localIP != string.Empty)
                    {
                        break;
                    }
                }
                catch (Exception e)
                {
                    _log.Error("Failed to get Local IP address: " + e);
                }
            }

            // The result is empty if every host failed. That makes GetMainNetworkInterface throw,
            // and the caller then returns null.
            return localIP;
        }

        /// <summary>
        /// The socket is IPv4, so only an interface with a matching IPv4 unicast address can be
        /// found. If no interface matches, this throws, and the caller's catch handles it.
        /// </summary>
        private NetworkInterface GetMainNetworkInterface(string localIP) => NetworkInterface.GetAllNetworkInterfaces()
                    .FirstOrDefault(networkInterface => networkInterface.GetIPProperties().UnicastAddresses
                    .Any(address => address.Address.ToString() == localIP)) ??
                    throw new ArgumentNullException("mainNetworkInterface");

        private NetworkAdapterInformation GetNetworkAdapterInformation(NetworkInterface networkInterface)
        {
            IPAddress ipv4Address = null;
            IPAddress ipv6Address = null;

            foreach (var ip in networkInterface.GetIPProperties().UnicastAddresses)
            {
                if (Uri.CheckHostName(ip.Address.ToString()) == UriHostNameType.IPv4)
                {
                    ipv4Address = ip.Address;
                }

                if (Uri.CheckHostName(ip.Address.ToString()) == UriHostNameType.IPv6)
                {
                    ipv6Address = ip.Address;
                }
            }

            return new NetworkAdapterInformation(networkInterface.Description, ipv4Address, ipv6Address);
        }
    }
}
