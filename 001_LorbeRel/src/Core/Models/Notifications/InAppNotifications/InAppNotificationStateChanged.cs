/*
 * Event published with the notification whose State changed; it holds the same instance, so
 * handlers see its State as it is when they read it.
 */
using LorbeRel.Core.Interfaces.Messaging;
using LorbeRel.Core.Models.InAppNotifications;

namespace LorbeRel.Core.Models.Notifications.InAppNotifications;

public class InAppNotificationStateChanged : IEvent
{
    public InAppNotificationStateChanged(InAppNotificationData notification)
    {
        Notification = notification;
    }

    public InAppNotificationData Notification { get; }
}
