/*
 * Adds showing without an event type, both synchronously and asynchronously, removal by id and
 * group, and an event raised with the notification that failed.
 */
using BrareVan.LorbeRel.Notifications.Contracts.ToastNotifications;
using LorbeRel.Core.Interfaces.NotificationCenter;

namespace LorbeRel.Core.Interfaces.ToastNotifications;

/// <summary>
/// Shows notifications in the Windows action center.
/// </summary>
public interface IActionCenterNotificationManager : INotificationManager
{
    event EventHandler<Notification>? FailedToShowNotification;

    void ShowNotification(Notification notification, int priority);

    Task ShowNotificationAsync(Notification notification, int priority);

    void RemoveNotification(string messageId, string? group);

    /// <summary>
    /// Hides the inherited IEnumerable version, so callers typed as INotificationManager still
    /// reach that one and implementers must supply both.
    /// </summary>
    new Task<string[]> GetActiveNotificationIds(string groupId);
}
