// Stand-in for the Liberation network library (Liberation.Network): a failed adapter change.
using System;

namespace Liberation.Network
{
    public class NetworkException : Exception
    {
        public NetworkException(string message) : base(message)
        {
        }
    }
}
