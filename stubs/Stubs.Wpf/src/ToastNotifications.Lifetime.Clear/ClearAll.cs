// Stands in for ToastNotifications (not served): clears every message.
using System.Collections.Generic;
using ToastNotifications.Core;

namespace ToastNotifications.Lifetime.Clear
{
    public class ClearAll : IClearStrategy
    {
        public IEnumerable<INotification> GetNotificationsToRemove(IEnumerable<INotification> notifications) => notifications;
    }
}
