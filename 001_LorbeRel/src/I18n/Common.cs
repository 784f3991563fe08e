/*
 * Shared UI texts, each read translated afresh through the translation manager with the property's
 * own name as key.
 */
using BrareVan.UI.Localization;

namespace I18n;

/// <summary>
/// Texts shared by several screens, in the current language, by key.
/// </summary>
public static class Common
{
    /// <summary>
    /// Keys come from nameof, so renaming a property changes its key and the translations must be
    /// renamed to match.
    /// </summary>
    public static string Enroll => Translate(nameof(Enroll));

    public static string GoBack => Translate(nameof(GoBack));

    public static string PauseVpnConnectionDescription => Translate(nameof(PauseVpnConnectionDescription));

    public static string PauseVpnConnectionTitle => Translate(nameof(PauseVpnConnectionTitle));

    public static string PauseVpnToggle1Hour => Translate(nameof(PauseVpnToggle1Hour));

    public static string PauseVpnToggle2Hours => Translate(nameof(PauseVpnToggle2Hours));

    public static string PauseVpnToggle30Minutes => Translate(nameof(PauseVpnToggle30Minutes));

    public static string TrustedNetworkConnectedDescription => Translate(nameof(TrustedNetworkConnectedDescription));

    public static string TrustedNetworkConnectedTitle => Translate(nameof(TrustedNetworkConnectedTitle));

    /// <summary>
    /// The singleton manager is fetched from the provider on every read, not cached here.
    /// </summary>
    private static string Translate(string key) => TranslationManagerProvider.GetSingletonManager().Translate(key);
}
