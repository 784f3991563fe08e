/*
 * Event type for adapter cleaning that carries one string, fixed at construction.
 */
namespace LorbeRel.Core.Models.Notifications.Liberation
{
    public class AdaptersCleanedNotification : Event
    {
        public AdaptersCleanedNotification(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }
    }
}
