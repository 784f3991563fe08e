/*
 * Code-behind for the preview toast's visual: it loads the markup and binds the given preview, and
 * its close handler closes that bound notification.
 */
using System.Windows;
using ToastNotifications.Core;

namespace LorbeRel.Views.ToastNotificationsOld
{
    /// <summary>
    /// Interaction logic for InAppNotificationPreviewDisplayPart.xaml
    /// </summary>
    public partial class InAppNotificationPreviewDisplayPart : CustomNotificationDisplayPart
    {
        public InAppNotificationPreviewDisplayPart(InAppNotificationPreview notification)
        {
            InitializeComponent();
            Bind(notification);
        }

        private void Close(object sender, RoutedEventArgs e)
        {
            Notification.Close();
        }
    }
}
