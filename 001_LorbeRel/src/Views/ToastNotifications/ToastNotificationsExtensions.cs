/*
 * Shows an in-app notification as a toast preview through a Notifier extension.
 */
using LorbeRel.Application.Core.ViewModels.InAppNotifications.Models;
using ToastNotifications;
using ToastNotifications.Core;

namespace LorbeRel.Views.ToastNotifications;

internal static class ToastNotificationsExtensions
{
    public static void ShowAppNotificationMessage(this Notifier notifier, InteractiveInAppNotification interactiveInAppNotification, MessageOptions messageOptions)
    {
        // Tagged before the preview is built, since the preview receives this same options object.
        messageOptions.Tag = interactiveInAppNotification.NotificationData.MessageId;
        notifier.Notify(() => new InAppNotificationPreview(interactiveInAppNotification, messageOptions));
    }
}
