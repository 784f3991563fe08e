/*
 * An Event carrying a connection step name, which only code inside the class can change after
 * construction.
 */
namespace LorbeRel.Core.Models.Notifications.Connection
{
    public class ConnectionStepReachedNotification : Event
    {
        public ConnectionStepReachedNotification(string step)
        {
            Step = step;
        }

        public string Step { get; private set; }
    }
}
