/*
 * Event pairing a remote config source type with an error text, both fixed by the constructor
 * through private setters.
 */
namespace LorbeRel.Core.Models.Notifications.RemoteConfig
{
    public class RemoteConfigErrorNotification : Event
    {
        public RemoteConfigErrorNotification(RemoteConfigType type, string error)
        {
            Type = type;
            Error = error;
        }

        public RemoteConfigType Type { get; private set; }

        public string Error { get; private set; }
    }
}
