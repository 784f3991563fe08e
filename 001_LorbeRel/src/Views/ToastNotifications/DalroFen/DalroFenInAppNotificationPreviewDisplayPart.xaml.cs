/*
 * Builds the visual part of an in-app notification preview, binds it to the given notification,
 * and closes that notification when the Close handler is invoked.
 */
using System.Windows;
using LorbeRel.Views.ToastNotificationsOld.DalroFen;

namespace LorbeRel.Views.ToastNotifications.DalroFen;

public partial class DalroFenInAppNotificationPreviewDisplayPart : CustomNotificationDisplayPart
{
    public DalroFenInAppNotificationPreviewDisplayPart(DalroFenInAppNotificationPreview notification)
    {
        InitializeComponent();
        Bind(notification);
    }

    private void Close(object sender, RoutedEventArgs e)
    {
        Notification.Close();
    }
}
