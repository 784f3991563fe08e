/*
 * Code-behind for the finished-transfer toast view. It binds to the message it displays and closes
 * it on request.
 */
using LorbeRel.Views.ToastNotificationsOld.DalroFen;
using System.Windows;
using ToastNotifications.Core;

namespace LorbeRel.Views.ToastNotificationsOld.DalroFen;

public partial class DalroFenInAppNotificationTransferFinishedPreviewDisplayPart : CustomNotificationDisplayPart
{
    public DalroFenInAppNotificationTransferFinishedPreviewDisplayPart(DalroFenInAppNotificationTransferFinishedPreview notification)
    {
        InitializeComponent();

        // InitializeComponent must come first so that the bindings in the XAML exist when the
        // notification is bound.
        Bind(notification);
    }

    private void Close(object sender, RoutedEventArgs e)
    {
        // Closes the bound notification through the base class, so the notifier drops the toast.
        Notification.Close();
    }
}
