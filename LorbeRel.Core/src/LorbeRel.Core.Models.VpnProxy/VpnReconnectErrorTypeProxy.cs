/*
 * Reconnect error categories; Unknown is the default value.
 */
namespace LorbeRel.Core.Models.VpnProxy
{
    public enum VpnReconnectErrorTypeProxy
    {
        Unknown,
        HandshakeTimeout
    }
}
