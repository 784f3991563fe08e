// Stands in for the maker's localization library (BrareVan.UI.Localization.Extensions): translates an enum member (a translation key) by its name.
using System;
using System.Globalization;

namespace BrareVan.UI.Localization.Extensions
{
    public static class EnumTranslationExtensions
    {
        public static string GetEnumValue(this Enum key) => TranslationManagerProvider.GetSingletonManager().Translate(key.ToString());

        public static string GetEnumFormattedValue(this Enum key, params object[] args) =>
            string.Format(CultureInfo.CurrentCulture, key.GetEnumValue(), args);
    }
}
