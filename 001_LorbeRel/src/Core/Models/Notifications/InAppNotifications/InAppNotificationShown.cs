using LorbeRel.Core.Interfaces.Messaging;
using LorbeRel.Core.Models.InAppNotifications;

namespace LorbeRel.Core.Models.Notifications.InAppNotifications;

/// <summary>
/// A notification preview was shown, with how long after its creation.
/// </summary>
public class InAppNotificationShown : IEvent
{
    public InAppNotificationShown(InAppNotificationData notification, InAppInteractiveNotificationClickedSource source, TimeSpan age)
    {
        Notification = notification;
        Source = source;
        Age = age;
    }

    public InAppNotificationData Notification { get; }

    public InAppInteractiveNotificationClickedSource Source { get; }

    public TimeSpan Age { get; }
}
