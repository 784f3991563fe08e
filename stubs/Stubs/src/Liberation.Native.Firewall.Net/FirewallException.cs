// Stand-in for the Liberation firewall library (Liberation.Native.Firewall.Net): a failed firewall change.
using System;

namespace Liberation.Native.Firewall.Net
{
    public class FirewallException : Exception
    {
        public FirewallException(string message) : base(message)
        {
        }
    }
}
