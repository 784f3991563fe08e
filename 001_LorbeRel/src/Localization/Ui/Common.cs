using BrareVan.UI.Localization;

namespace LorbeRel.Localization.Ui;

/// <summary>
/// Texts shared by several screens, in the current language, by key.
/// </summary>
public static class Common
{
    public static string ConnectionStatus_UnsecuredNetwork_Disconnect => Translate(nameof(ConnectionStatus_UnsecuredNetwork_Disconnect));

    private static string Translate(string key) => TranslationManagerProvider.GetSingletonManager().Translate(key);
}
