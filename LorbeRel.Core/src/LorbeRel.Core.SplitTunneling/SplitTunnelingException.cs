/*
 * Exception for split tunneling failures, with constructors for a message alone or a message
 * wrapping an inner exception.
 */
using System;

namespace LorbeRel.Core.SplitTunneling
{
    public class SplitTunnelingException : Exception
    {
        public SplitTunnelingException(string message) : base(message)
        {
        }

        public SplitTunnelingException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
