using BrareVan.UI.Localization.Extensions;
using LorbeRel.Resources;

namespace LorbeRel.Core.Extensions;

public static class TranslationKeysExtensions
{
    /// <summary>
    /// The translated text of the key.
    /// </summary>
    public static string GetValue(this TranslationKeys key) => key.GetEnumValue();
    public static string GetValue(this TranslationKeys key, params object[] args) => key.GetEnumFormattedValue(args);
}
