/*
 * Event carrying the name of a resiliency implementation as a string, fixed at construction.
 */
namespace LorbeRel.Core.Models.Notifications.Resiliency
{
    public class ResiliencyImplementationChangedNotification : Event
    {
        public ResiliencyImplementationChangedNotification(string implementation)
        {
            Implementation = implementation;
        }

        public string Implementation { get; private set; }
    }
}
