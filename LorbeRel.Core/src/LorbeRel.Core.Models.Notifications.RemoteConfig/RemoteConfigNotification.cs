/*
 * Event carrying a single RemoteConfigType, set once by the constructor and not changed
 * afterwards.
 */
namespace LorbeRel.Core.Models.Notifications.RemoteConfig
{
    public class RemoteConfigNotification : Event
    {
        public RemoteConfigNotification(RemoteConfigType type)
        {
            Type = type;
        }

        public RemoteConfigType Type { get; private set; }
    }
}
