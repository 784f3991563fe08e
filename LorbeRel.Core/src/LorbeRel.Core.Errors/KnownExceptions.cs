namespace LorbeRel.Core.Errors
{
    /// <summary>
    /// Exceptions by type name that crash reporting and analytics can be told to ignore.
    /// </summary>
    public enum KnownExceptions
    {
        TaskCanceledException,
        OperationCanceledException,
        TimeoutException,
        CommunicationException,
        HttpRequestException,
        SocketException,
        IOException,
        UnauthorizedAccessException
    }
}
