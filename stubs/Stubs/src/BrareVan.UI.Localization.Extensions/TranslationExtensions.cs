// Stand-in for the maker's localization library (BrareVan.UI.Localization.Extensions): turns a translation key
// into its text. It holds no language data, so a key's text is the key itself (what the library shows for a
// key its language lacks).
using System;

namespace BrareVan.UI.Localization.Extensions
{
    public static class TranslationExtensions
    {
        public static string GetValue(this string key) => key;

        public static string GetEnumValue(this Enum key) => key.ToString().GetValue();
    }
}
