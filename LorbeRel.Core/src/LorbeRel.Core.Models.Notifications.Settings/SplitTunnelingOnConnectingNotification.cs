/*
 * Event describing split tunneling at connect time: Enabled and Mode as strings and an app count,
 * all set once by the constructor.
 */
namespace LorbeRel.Core.Models.Notifications.Settings
{
    public class SplitTunnelingOnConnectingNotification : Event
    {
        public SplitTunnelingOnConnectingNotification(string enabled, string mode, int appsCount)
        {
            Enabled = enabled;
            Mode = mode;
            AppsCount = appsCount;
        }

        public string Enabled { get; private set; }

        public string Mode { get; private set; }

        public int AppsCount { get; private set; }
    }
}
