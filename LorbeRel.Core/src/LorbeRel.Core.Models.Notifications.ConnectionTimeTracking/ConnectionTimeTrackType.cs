/*
 * Kinds of connection timing step that ConnectingTimeTrackNotification reports in its Type.
 */
namespace LorbeRel.Core.Models.Notifications.ConnectionTimeTracking
{
    public enum ConnectionTimeTrackType
    {
        VpnConfigFile,
        VpnConnect,
        CancelConnectionTime,
        Ipv6Disable,
        Ipv6Enable,
        LeakProtectionEnabled,
        LeakProtectionDisabled
    }
}
