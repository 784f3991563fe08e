/*
 * Event carrying a free-text reason about leak protection, fixed at construction.
 */
namespace LorbeRel.Core.Models.Notifications
{
    public class LeakProtectionNotification : Event
    {
        public LeakProtectionNotification(string reason)
        {
            Reason = reason;
        }

        public string Reason { get; private set; }
    }
}
