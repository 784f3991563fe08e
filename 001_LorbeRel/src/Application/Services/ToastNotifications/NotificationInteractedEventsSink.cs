using BrareVan.LorbeRel.Notifications.Contracts.ToastNotifications;

namespace LorbeRel.Application.Services.ToastNotifications;

/// <summary>
/// Tells its listeners about the notifications shown in the action center.
/// </summary>
public class NotificationInteractedEventsSink
{
    public event EventHandler<Notification>? NotificationShowed;

    public void NotifyAllNotificationShowed(Notification notification) => NotificationShowed?.Invoke(this, notification);
}
