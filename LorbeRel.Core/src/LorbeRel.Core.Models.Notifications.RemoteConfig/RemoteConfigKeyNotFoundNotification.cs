/*
 * Event naming a config key that was not found; the key is fixed at construction.
 */
namespace LorbeRel.Core.Models.Notifications.RemoteConfig
{
    public class RemoteConfigKeyNotFoundNotification : Event
    {
        public RemoteConfigKeyNotFoundNotification(string key)
        {
            Key = key;
        }

        public string Key { get; private set; }
    }
}
