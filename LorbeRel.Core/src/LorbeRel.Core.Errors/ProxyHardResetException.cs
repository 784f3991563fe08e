/*
 * An Exception type whose message-only and message-with-inner constructors pass straight to the
 * base.
 */
using System;

namespace LorbeRel.Core.Errors
{
    public class ProxyHardResetException : Exception
    {
        public ProxyHardResetException(string message) : base(message)
        {
        }

        public ProxyHardResetException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
