namespace LorbeRel.Core.Models.InAppNotifications;

/// <summary>
/// Where the user acted on an in-app notification.
/// </summary>
public enum InAppInteractiveNotificationClickedSource
{
    Click
}
