/*
 * Holds string keys for connection state templates. Each constant equals its own member name
 * through nameof, for example Connected is "Connected", so renaming a member also changes its key.
 */
namespace LorbeRel.Views.SidePanel.Connection.Templates;

public static class ConnectionStateTemplateKeys
{
    public const string Disconnected = nameof(Disconnected);
    public const string Disconnecting = nameof(Disconnecting);
    public const string Connecting = nameof(Connecting);
    public const string Connected = nameof(Connected);
    public const string FindingServer = nameof(FindingServer);
    public const string Paused = nameof(Paused);
    public const string Meshnet = nameof(Meshnet);
    public const string AutoConnected = nameof(AutoConnected);
    public const string AutoConnecting = nameof(AutoConnecting);
    public const string OnTrustedNetwork = nameof(OnTrustedNetwork);
    public const string Offline = nameof(Offline);
}
