namespace LorbeRel.Core.Models.InAppNotifications;

/// <summary>
/// One in-app notification as the app keeps it: its id, content and whether it is still to be shown.
/// </summary>
public class InAppNotificationData
{
    public string MessageId { get; init; }

    public DateTime Created { get; init; }

    public InAppNotificationState State { get; set; }

    public AppNotification AppNotification { get; init; } = new();
}
