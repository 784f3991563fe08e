using BrareVan.UI.Localization.Extensions;

namespace I18n;

/// <summary>
/// The side panel's texts the views show through x:Static, in the language the app has loaded.
/// </summary>
public static class SidePanel
{
    public static string KeyNotActivated => nameof(KeyNotActivated).GetValue();

    public static string NotConnected => nameof(NotConnected).GetValue();
}
