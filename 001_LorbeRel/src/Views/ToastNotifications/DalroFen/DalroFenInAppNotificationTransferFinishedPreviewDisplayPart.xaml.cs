/*
 * Builds the visual part for a finished-transfer notification preview, binds it to that
 * notification, and closes the notification when the Close handler is invoked.
 */
using System.Windows;

namespace LorbeRel.Views.ToastNotifications.DalroFen;

public partial class DalroFenInAppNotificationTransferFinishedPreviewDisplayPart : CustomNotificationDisplayPart
{
    public DalroFenInAppNotificationTransferFinishedPreviewDisplayPart(DalroFenInAppNotificationTransferFinishedPreview notification)
    {
        InitializeComponent();
        Bind(notification);
    }

    private void Close(object sender, RoutedEventArgs e)
    {
        Notification.Close();
    }
}
