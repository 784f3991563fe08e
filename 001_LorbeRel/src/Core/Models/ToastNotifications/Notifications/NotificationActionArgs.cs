namespace LorbeRel.Core.Models.ToastNotifications.Notifications;

/// <summary>
/// The arguments of a clicked toast or toast button: each action's name and its value.
/// </summary>
public class NotificationActionArgs
{
    public NotificationActionArgs(IDictionary<string, string> arguments)
    {
        Arguments = arguments;
    }

    public IDictionary<string, string> Arguments { get; }
}
