// Stand-in for the maker's localization library (BrareVan.UI.Localization.Extensions): turns a translation key
// into its text. It holds no language data, so the text of a key is the one the app sets through Translate,
// else the key's own name.
using System;

namespace BrareVan.UI.Localization.Extensions
{
    public static class TranslationExtensions
    {
        /// <summary>Looks a key up in the loaded language; null when it has no text there.</summary>
        public static Func<string, string> Translate { get; set; } = _ => null;

        public static string GetValue(this string key) => Translate(key) ?? key;

        public static string GetValue(this Enum key) => GetValue(key.ToString());

        public static string GetEnumValue(this Enum key) => GetValue(key.ToString());

        public static string GetEnumFormattedValue(this Enum key, params object[] args) => string.Format(GetEnumValue(key), args);
    }
}
