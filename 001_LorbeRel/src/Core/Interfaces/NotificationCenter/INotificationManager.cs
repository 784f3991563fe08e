/*
 * Shows a notification at a dispatcher priority, with an optional in-app event type, and lists a
 * group's active notification ids.
 */
using BrareVan.LorbeRel.Notifications.Contracts.ToastNotifications;
using LorbeRel.Core.Models.NotificationCenter.Contracts;

namespace LorbeRel.Core.Interfaces.NotificationCenter;

public interface INotificationManager
{
    void ShowNotification(Notification notification, int dispatcherPriority, InAppNotificationEventType? notificationType);

    IEnumerable<string> GetActiveNotificationIds(string groupId);
}
