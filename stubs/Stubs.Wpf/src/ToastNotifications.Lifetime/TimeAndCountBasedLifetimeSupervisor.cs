// Stands in for ToastNotifications (not served): closes a message after its lifetime and the oldest one past the maximum count.
using System;

namespace ToastNotifications.Lifetime
{
    public class TimeAndCountBasedLifetimeSupervisor
    {
        public TimeAndCountBasedLifetimeSupervisor(TimeSpan notificationLifetime, MaximumNotificationCount maximumNotificationCount)
        {
            NotificationLifetime = notificationLifetime;
            MaximumNotificationCount = maximumNotificationCount;
        }

        public TimeSpan NotificationLifetime { get; }

        public MaximumNotificationCount MaximumNotificationCount { get; }
    }
}
