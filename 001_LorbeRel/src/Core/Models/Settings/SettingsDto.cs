using System.Text.Json.Serialization;
using LorbeRel.Core.Vpn;
using LorbeRel.ServiceProxy.Settings;
using LorbeRel.ServiceProxy.SplitTunneling;

namespace LorbeRel.Core.Models.Settings;

/// <summary>
/// The user's app settings as the app keeps them in its settings file (section "SettingsDto").
/// </summary>
public class SettingsDto
{
    [JsonIgnore] // kept in the "local" settings store (AppSettings), not in this file
    public bool StartMinimized { get; set; }

    public bool IsMeshnetEnabled { get; set; }

    public bool IsAutoConnectSuspended { get; set; }

    public WindowPlacement? WindowPlacement { get; set; }

    public bool AutoConnect { get; set; }

    public bool NotifyOnConnection { get; set; } = true;

    public string? AppTheme { get; set; }

    public List<string> TrustedNetworks { get; set; } = new();

    public List<string> CustomDns { get; set; } = new();

    public bool IsOnboardingShown { get; set; }

    // The service's settings as the app last sent them (the service's contract has no getters for them).
    public KillSwitchSettingsProxy KillSwitch { get; set; } = new();

    public InternetKillSwitchSettingsProxy InternetKillSwitch { get; set; } = new();

    public SplitTunnelingSettingsProxy SplitTunneling { get; set; } = new();

    public bool LocalNetworkBlock { get; set; }

    public VpnTechnology VpnTechnology { get; set; }

    /// <summary>
    /// The domains the app opens links to: this machine, where the app's pages point.
    /// </summary>
    public List<string> WhitelistedDomains { get; set; } = new() { "localhost" };
}
