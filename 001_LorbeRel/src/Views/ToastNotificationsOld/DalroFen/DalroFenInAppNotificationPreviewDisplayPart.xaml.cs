/*
 * Code-behind for the pending-transfer toast view. It binds to its message and closes that message
 * through the base display part.
 */
using LorbeRel.Views.ToastNotificationsOld.DalroFen;
using System.Windows;
using ToastNotifications.Core;

namespace LorbeRel.Views.ToastNotificationsOld.DalroFen;

public partial class DalroFenInAppNotificationPreviewDisplayPart : CustomNotificationDisplayPart
{
    public DalroFenInAppNotificationPreviewDisplayPart(DalroFenInAppNotificationPreview notification)
    {
        InitializeComponent();

        // Bound after InitializeComponent so the XAML elements exist when the data arrives.
        Bind(notification);
    }

    private void Close(object sender, RoutedEventArgs e)
    {
        // Closes the notification held by the base display part, which the notifier then removes.
        Notification.Close();
    }
}
