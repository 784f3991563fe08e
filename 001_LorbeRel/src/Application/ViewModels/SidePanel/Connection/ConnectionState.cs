namespace LorbeRel.Application.ViewModels.SidePanel.Connection;

/// <summary>
/// The state the side panel's connection area shows.
/// </summary>
public enum ConnectionState
{
    Disconnected,
    PreConnecting,
    CurrentlyConnecting,
    Postconnecting,
    Connected,
    Paused,
    AutoConnected,
    AutoConnectionDelay,
    ManualNetworkSelection,
    ManualoToAutomatic,
    OnTrustedNetwork,
    Disconnecting,
    Offline
}
