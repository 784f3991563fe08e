using LorbeRel.Core.Interfaces.Messaging;
using LorbeRel.Core.Models.InAppNotifications;
using LorbeRel.Core.Models.Meshnet;

namespace LorbeRel.Core.Models.Notifications.Other;

/// <summary>
/// A file transfer notification asks to be previewed.
/// </summary>
public class DalroFenInAppNotificationPreviewRequestedMessage : IUiEvent
{
    public DalroFenInAppNotificationPreviewRequestedMessage(DalroFenNotification notification)
    {
        Notification = notification;
    }

    public DalroFenNotification Notification { get; }
}
