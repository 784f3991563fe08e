namespace LorbeRel.Core.Errors;

/// <summary>
/// Showing or clearing a notification failed.
/// </summary>
public class LorbeRelNotificationException : Exception
{
    public LorbeRelNotificationException(string message, Exception innerException)
        : base(message, innerException)
    {
    }
}
