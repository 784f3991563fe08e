// Stands in for ToastNotifications (not served): a message the notifier shows.
using System;

namespace ToastNotifications.Core
{
    public interface INotification
    {
        string Message { get; }

        MessageOptions Options { get; }

        NotificationDisplayPart DisplayPart { get; }

        /// <summary>
        /// Called by the notifier when it shows the message; closeAction removes it again.
        /// </summary>
        void Bind(Action<INotification> closeAction);

        void Close();
    }
}
