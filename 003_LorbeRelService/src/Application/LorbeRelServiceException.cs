/*
 * Defines the service's own exception type with the standard constructor set, including a
 * protected serialization constructor for rebuilding serialized instances.
 */
using System;
using System.Runtime.Serialization;

namespace LorbeRel.Service.Application
{
    public class LorbeRelServiceException : Exception
    {
        public LorbeRelServiceException()
        {
        }

        public LorbeRelServiceException(string message) : base(message)
        {
        }

        public LorbeRelServiceException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected LorbeRelServiceException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
