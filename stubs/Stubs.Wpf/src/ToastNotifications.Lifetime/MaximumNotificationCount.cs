// Stands in for ToastNotifications (not served): how many messages may show at once.
namespace ToastNotifications.Lifetime
{
    public class MaximumNotificationCount
    {
        private MaximumNotificationCount(int count)
        {
            Count = count;
        }

        public int Count { get; }

        public static MaximumNotificationCount FromCount(int count) => new(count);

        public static MaximumNotificationCount UnlimitedNotifications() => new(int.MaxValue);
    }
}
