/*
 * Sources of a disconnect request, by where it came from and the connection state.
 */
namespace LorbeRel.Core.Models.Analytics;

public enum DisconnectOrigin
{
    AppOnConnect,
    AppOnConnecting,
    JumplistOnConnect,
    JumplistOnConnecting
}
