/*
 * Side panel texts, each looked up by its property's name on every read.
 */
using BrareVan.UI.Localization;

namespace I18n;

/// <summary>
/// The side panel's texts in the current language, by key.
/// </summary>
public static class SidePanel
{
    public static string ConnectToTheServer => Translate(nameof(ConnectToTheServer));

    public static string EnrollCountryCard => Translate(nameof(EnrollCountryCard));

    public static string KeyNotActivated => Translate(nameof(KeyNotActivated));

    public static string NotConnected => Translate(nameof(NotConnected));

    public static string RecentConnections => Translate(nameof(RecentConnections));

    public static string RecentConnectionsRefreshSmall => Translate(nameof(RecentConnectionsRefreshSmall));

    /// <summary>
    /// Same lookup as Common: nameof supplies the key, so a rename needs matching translation keys;
    /// the manager is fetched per read.
    /// </summary>
    private static string Translate(string key) => TranslationManagerProvider.GetSingletonManager().Translate(key);
}
