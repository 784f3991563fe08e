/*
 * An Exception type that takes only a message.
 */
using System;

namespace LorbeRel.Core.Errors
{
    public class DriverUnavailableException : Exception
    {
        public DriverUnavailableException(string message) : base(message)
        {
        }
    }
}
