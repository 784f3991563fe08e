using BrareVan.UI.Localization.Extensions;

namespace I18n;

/// <summary>
/// The common texts the views show through x:Static, in the language the app has loaded.
/// </summary>
public static class Common
{
    public static string PauseVpnConnectionDescription => nameof(PauseVpnConnectionDescription).GetValue();

    public static string PauseVpnConnectionTitle => nameof(PauseVpnConnectionTitle).GetValue();

    public static string PauseVpnToggle1Hour => nameof(PauseVpnToggle1Hour).GetValue();

    public static string PauseVpnToggle2Hours => nameof(PauseVpnToggle2Hours).GetValue();

    public static string PauseVpnToggle30Minutes => nameof(PauseVpnToggle30Minutes).GetValue();

    public static string TrustedNetworkConnectedDescription => nameof(TrustedNetworkConnectedDescription).GetValue();

    public static string TrustedNetworkConnectedTitle => nameof(TrustedNetworkConnectedTitle).GetValue();
}
