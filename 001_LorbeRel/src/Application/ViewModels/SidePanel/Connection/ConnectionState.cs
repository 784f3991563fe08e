namespace LorbeRel.Application.ViewModels.SidePanel.Connection;

/// <summary>
/// The connection's state as the connection card and the dashboard show it.
/// </summary>
public enum ConnectionState
{
    Disconnected,
    Connecting,
    Connected,
    Restoring,
    Disconnecting,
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
    Paused,
}
