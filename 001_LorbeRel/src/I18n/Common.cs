using BrareVan.UI.Localization;

namespace I18n;

/// <summary>
/// Texts shared by several screens, in the current language, by key.
/// </summary>
public static class Common
{
    public static string Enroll => Translate(nameof(Enroll));

    public static string GoBack => Translate(nameof(GoBack));

    private static string Translate(string key) => TranslationManagerProvider.GetSingletonManager().Translate(key);
}
