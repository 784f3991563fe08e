/*
 * The four states a server connection ring can display.
 */
namespace LorbeRel.Views.Servers.Controls;

public enum ConnectionRingState
{
    Disconnected,
    Connecting,
    Connected,
    Paused
};
