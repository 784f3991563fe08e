// Stand-in for the Liberation split-tunnelling driver wrapper (Liberation.SplitTunneling.Wrapper): a driver call failed.
using System;

namespace Liberation.SplitTunneling.Wrapper
{
    public class NDivertException : Exception
    {
        public NDivertException(string message) : base(message)
        {
        }
    }
}
