// Stand-in for the Liberation VPN engine (Liberation.Vpn): a connection request.
using System.Collections.Generic;

namespace Liberation.Vpn.VPN
{
    public class VpnConnection
    {
        public VpnConnection(string config, string userName, string password, string protocol)
        {
            Config = config;
            UserName = userName;
            Password = password;
            Protocol = protocol;
        }

        public string Config { get; }

        public string UserName { get; }

        public string Password { get; }

        public string Protocol { get; }

        public List<string> DnsHosts { get; set; } = new List<string>();

        public object Tag { get; set; }
    }
}
