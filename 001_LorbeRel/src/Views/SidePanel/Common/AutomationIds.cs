/*
 * Holds constant automation identifiers for the side panel's connection texts, icon, state
 * indicators and buttons, so that every user of an element shares one string for it. As
 * compile-time constants, their values are copied into each caller at build time, so changing one
 * takes effect only after callers are rebuilt.
 */
namespace LorbeRel.Views.SidePanel.Common;

public static class AutomationIds
{
    /// <summary>
    /// nameof makes the value equal the member name, "ConnectionState"; most ids here instead carry
    /// a "SidePanel" prefix.
    /// </summary>
    public const string ConnectionState = nameof(ConnectionState);

    public const string ConnectionStatusText = nameof(ConnectionStatusText);

    public const string VpnStateText = nameof(VpnStateText);

    public const string ConnectionIcon = "SidePanelConnectionIcon";

    public const string AutoConnected = "SidePanelStateAutoConnected";

    public const string Connected = "SidePanelStateConnected";

    public const string AutoConnecting = "SidePanelStateAutoConnecting";

    public const string Connecting = "SidePanelStateConnecting";

    public const string FindingServer = "SidePanelStateFindingServer";

    public const string Disconnected = "SidePanelStateDisconnected";

    public const string OnTrustedNetwork = "SidePanelStateOnTrustedNetwork";

    public const string Offline = "SidePanelStateOffline";

    public const string Paused = "SidePanelStatePaused";

    public const string IpsInsightsIPTooltip = "SidePanelIpsInsightsIPTooltip";

    public const string IpsInsightsISPTooltip = "SidePanelIpsInsightsISPTooltip";

    public const string IspTooltipIpAddressVisibleTooltip = "SidePanelIspTooltipIpAddressVisibleTooltip";

    public const string ReconnectButton = "SidePanelReconnectButton";

    public const string DisconnectButton = "SidePanelDisconnectButton";

    /// <summary>
    /// The value differs from the member name, so look elements up by the string value, not the
    /// constant name.
    /// </summary>
    public const string PauseButton = "SidePanelPauseConnectionVpnPauseButton";

    public const string QuickConnectButton = "SidePanelQuickConnectButton";

    /// <summary>
    /// Unlike the other buttons, this id has no "SidePanel" prefix.
    /// </summary>
    public const string CancelButton = nameof(CancelButton);

    public const string UntrustButton = "SidePanelUntrust";

    public const string ResumeButton = "SidePanelPauseConnectionResumeButton";
}
