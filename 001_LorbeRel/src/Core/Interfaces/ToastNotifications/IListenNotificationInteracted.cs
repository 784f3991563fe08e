using LorbeRel.Core.Models.ToastNotifications.Notifications;

namespace LorbeRel.Core.Interfaces.ToastNotifications;

/// <summary>
/// Acts on a click on a toast whose arguments name its action.
/// </summary>
public interface IListenNotificationInteracted
{
    /// <summary>
    /// The argument name of the action this listener carries out.
    /// </summary>
    string Action { get; }

    void OnInteraction(NotificationActionArgs args);
}
