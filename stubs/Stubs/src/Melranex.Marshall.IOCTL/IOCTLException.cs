// Stand-in for Melranex.Marshall (driver IOCTL calls): a failed driver call.
using System;

namespace Melranex.Marshall.IOCTL
{
    public class IOCTLException : Exception
    {
        public IOCTLException(string message) : base(message)
        {
        }
    }
}
