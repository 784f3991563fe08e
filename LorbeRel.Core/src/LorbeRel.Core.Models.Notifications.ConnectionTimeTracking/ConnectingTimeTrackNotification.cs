/*
 * Event recording one connection timing step: its kind, the server name, a nullable duration and a
 * provider version that defaults to null; private setters keep all four as the constructor set
 * them.
 */
namespace LorbeRel.Core.Models.Notifications.ConnectionTimeTracking
{
    public class ConnectingTimeTrackNotification : Event
    {
        public ConnectingTimeTrackNotification(int? duration, ConnectionTimeTrackType type, string serverName, string vpnProviderVersion = null)
        {
            Duration = duration;
            Type = type;
            ServerName = serverName;
            VpnProviderVersion = vpnProviderVersion;
        }

        public int? Duration { get; private set; }

        public ConnectionTimeTrackType Type { get; private set; }

        public string ServerName { get; private set; }

        public string VpnProviderVersion { get; private set; }
    }
}
