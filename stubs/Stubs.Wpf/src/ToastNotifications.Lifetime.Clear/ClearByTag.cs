// Stands in for ToastNotifications (not served): clears the messages carrying a tag.
using System.Collections.Generic;
using System.Linq;
using ToastNotifications.Core;

namespace ToastNotifications.Lifetime.Clear
{
    public class ClearByTag : IClearStrategy
    {
        private readonly object _tag;

        public ClearByTag(object tag)
        {
            _tag = tag;
        }

        public IEnumerable<INotification> GetNotificationsToRemove(IEnumerable<INotification> notifications) =>
            notifications.Where(x => Equals(x.Options?.Tag, _tag));
    }
}
