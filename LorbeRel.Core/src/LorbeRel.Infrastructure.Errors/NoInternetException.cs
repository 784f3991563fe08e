/*
 * A plain exception that carries a message and an optional inner exception, and adds no data of
 * its own.
 */
using System;

namespace LorbeRel.Infrastructure.Errors
{
    public class NoInternetException : Exception
    {
        public NoInternetException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }
}
