// Stand-in for the Liberation VPN engine (Liberation.Vpn): a connection config the engine rejects.
using System;

namespace Liberation.Vpn.VPN
{
    public class VpnConfigValidationException : Exception
    {
        public VpnConfigValidationException(string message) : base(message)
        {
        }
    }
}
