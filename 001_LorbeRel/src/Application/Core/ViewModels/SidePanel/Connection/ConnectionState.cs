namespace LorbeRel.Application.Core.ViewModels.SidePanel.Connection;

/// <summary>
/// The state the side panel's connection area shows.
/// </summary>
public enum ConnectionState
{
    Disconnected,
    Connecting,
    LoadingIp,
    Connected,
    Paused,
    Meshnet,
    AutoConnected,
    AutoConnecting,
    Reconnecting,
    WaitingNetwork,
    OnTrustedNetwork,
    Disconnecting
}
