// Stands in for BrareVan.UI.Localization (the maker's localization library): turns a translation key into its
// text. Without the maker's translation tables the text is the key's own name.
using System;

namespace BrareVan.UI.Localization.Extensions
{
    public static class EnumLocalizationExtensions
    {
        public static string GetEnumValue(this Enum key)
        {
            return key.ToString();
        }
    }
}
