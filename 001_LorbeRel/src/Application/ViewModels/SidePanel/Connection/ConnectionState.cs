/*
 * Each member's numeric value is its declared position from zero, so Disconnected is 0 and the
 * default; inserting or reordering members changes the numbers of those after it.
 */
namespace LorbeRel.Application.ViewModels.SidePanel.Connection;

/// <summary>
/// The state the side panel's connection area and the dashboard show.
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
    Offline,
    Connecting,
    Restoring,
    Error,
    TrustedNetwork,
    ConnectedWithUserContest,
    DisconnectedByUser,
    ConnectedToMeshnetExitNode,
    ConnectingToMeshnetExitNode,
    RestoringToMeshnetExitNode,
    DisconnectingFromMeshnetExitNode,
    Renewing,
    Reconnecting,
    Interrupted,
    Quarantined,
    Failed,
    VpnPromotion,
    LoadingCountryData,
    LoadingNetworkData,
}
