// Stands in for ToastNotifications (not served): picks the messages to clear.
using System.Collections.Generic;
using ToastNotifications.Core;

namespace ToastNotifications.Lifetime.Clear
{
    public interface IClearStrategy
    {
        IEnumerable<INotification> GetNotificationsToRemove(IEnumerable<INotification> notifications);
    }
}
