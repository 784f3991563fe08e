// Stands in for ToastNotifications (not served): the view of one message; its DataContext is the message.
using System.Windows.Controls;

namespace ToastNotifications.Core
{
    public class NotificationDisplayPart : UserControl
    {
        public INotification Notification { get; private set; }

        public void Bind<TNotification>(TNotification notification) where TNotification : INotification
        {
            Notification = notification;
            DataContext = notification;
        }
    }
}
