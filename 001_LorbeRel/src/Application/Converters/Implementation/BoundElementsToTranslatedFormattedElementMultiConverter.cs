/*
 * Builds a display string from a multi-binding by taking one bound value as a composite format
 * string and filling its placeholders with the remaining values.
 */
using BrareVan.UI.Localization.Extensions;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using LorbeRel.Core.Extensions;
using static LorbeRel.Resources.TranslationKeys;

namespace LorbeRel.Application.Converters.Implementation
{
    /// <summary>
    /// Combines the bound values into a string, using the value at FormatIndex as the format string.
    /// </summary>
    internal class BoundElementsToTranslatedFormattedElementMultiConverter : IMultiValueConverter
    {
        public int FormatIndex { get; set; }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values.Length > 1)
            {
                // ElementAt throws when FormatIndex lies outside the bound values, so it has to
                // point at an existing binding.
                object format = values.ElementAt(FormatIndex);
                if (format is string formatString)
                {
                    // For values ["{0} of {1}", 3, 10] with FormatIndex 0, the format string is
                    // filtered out and the result is "3 of 10".
                    return string.Format(
                        formatString,
                        values
                            .Where(x => x != formatString)
                            .ToArray());
                }
            }
            // With fewer than two values, or a non-string at FormatIndex, the bound array itself
            // is returned.
            return values;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
