/*
 * An Exception type whose message-only and message-with-inner constructors pass straight to the
 * base.
 */
using System;

namespace LorbeRel.Core.Errors
{
    public class LorbeRelCoreException : Exception
    {
        public LorbeRelCoreException(string message) : base(message)
        {
        }

        public LorbeRelCoreException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
