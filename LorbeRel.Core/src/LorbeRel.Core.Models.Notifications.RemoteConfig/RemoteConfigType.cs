/*
 * Config source kinds carried by the remote config notifications.
 */
namespace LorbeRel.Core.Models.Notifications.RemoteConfig
{
    public enum RemoteConfigType
    {
        Remote,
        Local,
        Missing
    }
}
