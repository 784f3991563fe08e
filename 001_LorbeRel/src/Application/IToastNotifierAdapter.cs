/*
 * Contract for showing a notification as a desktop toast and removing one by message id and group.
 */
using BrareVan.LorbeRel.Notifications.Contracts.ToastNotifications;

namespace LorbeRel.Application;

public interface IToastNotifierAdapter
{
    Task Show(Notification notification);
    Task ClearNotification(string messageId, string? group);
}
