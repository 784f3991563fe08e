/*
 * Event type for initialization waiting that carries one string, fixed at construction.
 */
namespace LorbeRel.Core.Models.Notifications.Liberation
{
    public class InitializeWaitNotification : Event
    {
        public InitializeWaitNotification(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }
    }
}
