using LorbeRel.Core.Interfaces.ToastNotifications;
using LorbeRel.Core.Models.ToastNotifications.Notifications;

namespace LorbeRel.Application.Core.Services.ToastNotifications.NotificationListeners;

/// <summary>
/// A toast click listener named ListenNotification{Action}: its action is the rest of its name (OpenUrl, PublishMessage).
/// </summary>
public abstract class ListenNotificationInteractedBase : IListenNotificationInteracted
{
    private const string Prefix = "ListenNotification";

    public virtual string Action => GetType().Name.StartsWith(Prefix) ? GetType().Name.Substring(Prefix.Length) : GetType().Name;

    public abstract void OnInteraction(NotificationActionArgs args);
}
