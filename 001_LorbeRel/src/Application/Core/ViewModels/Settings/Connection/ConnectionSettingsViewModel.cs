/*
 * Gathers the connection settings' item view models into one screen. The constructor stores each
 * one as it is given, and the read-only properties hand them to the view for binding. The screen
 * holds no setting state of its own, and as a plain Screen it does not activate or close these
 * items. The set of five items therefore stays fixed for the screen's life.
 */
using Caliburn.Micro;
using LorbeRel.Application.ViewModels.Settings.Connection;
using LorbeRel.Application.ViewModels.Settings.Connection.AllowIncomingConnectionsBlock;
using LorbeRel.Application.ViewModels.Settings.Connection.LocalNetworkBlock;

namespace LorbeRel.Application.Core.ViewModels.Settings.Connection;

/// <summary>
/// The connection settings page: it shows the connection settings items, each with its own view model.
/// </summary>
public class ConnectionSettingsViewModel : Screen
{
    public ConnectionSettingsViewModel(
        AutoConnectSettingViewModel autoConnectSetting,
        TrustedWifiViewModel trustedWifiSettings,
        DnsSettingViewModel dnsSettings,
        LocalNetworkBlockSettingsViewModel localNetworkSettings,
        AllowIncomingConnectionViewModel allowIncomingConnectionSettings)
    {
        AutoConnectSetting = autoConnectSetting;
        TrustedWifiSettings = trustedWifiSettings;
        DnsSettings = dnsSettings;
        LocalNetworkSettings = localNetworkSettings;
        AllowIncomingConnectionSettings = allowIncomingConnectionSettings;
    }

    public AutoConnectSettingViewModel AutoConnectSetting { get; }

    public TrustedWifiViewModel TrustedWifiSettings { get; }

    public DnsSettingViewModel DnsSettings { get; }

    public LocalNetworkBlockSettingsViewModel LocalNetworkSettings { get; }

    public AllowIncomingConnectionViewModel AllowIncomingConnectionSettings { get; }
}
