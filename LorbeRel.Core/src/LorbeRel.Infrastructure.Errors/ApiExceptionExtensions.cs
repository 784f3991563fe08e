/*
 * Tells whether an exception comes from failed API communication, meaning HTTP, socket, timeout or
 * cancellation errors.
 */
using System;
using System.Net.Http;
using System.Net.Sockets;

namespace LorbeRel.Infrastructure.Errors
{
    public static class ApiExceptionExtensions
    {
        public static bool IsApiCommunicationException(this Exception exception)
        {
            // Type tests also match subclasses, so TaskCanceledException counts here as an
            // OperationCanceledException.
            return exception is HttpRequestException
                   || exception is OperationCanceledException
                   || exception is SocketException
                   || exception is TimeoutException;
        }
    }
}
