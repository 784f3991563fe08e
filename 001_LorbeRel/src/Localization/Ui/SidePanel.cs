using BrareVan.UI.Localization;

namespace LorbeRel.Localization.Ui;

/// <summary>
/// The side panel's texts in the current language, by key.
/// </summary>
public static class SidePanel
{
    public static string QuickConnectOptimalServer => Translate(nameof(QuickConnectOptimalServer));

    private static string Translate(string key) => TranslationManagerProvider.GetSingletonManager().Translate(key);
}
