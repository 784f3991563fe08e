/*
 * A UI event carrying one in-app notification's data, raised when that notification asks to be
 * shown as a preview.
 */
using LorbeRel.Core.Interfaces.Messaging;
using LorbeRel.Core.Models.InAppNotifications;
using LorbeRel.Core.Models.Meshnet;

namespace LorbeRel.Core.Models.Notifications.Other;

/// <summary>
/// A notification asks to be previewed.
/// </summary>
public class InAppNotificationPreviewRequestedMessage : IUiEvent
{
    public InAppNotificationPreviewRequestedMessage(InAppNotificationData notificationData)
    {
        NotificationData = notificationData;
    }

    public InAppNotificationData NotificationData { get; }
}
