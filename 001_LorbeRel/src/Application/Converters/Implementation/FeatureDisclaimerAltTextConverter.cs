/*
 * Converts a FeatureDisclaimerAltText into display text by filling the value GetEnumValue gives
 * for each translation key into its Format string. Any other input yields an empty string, and
 * ConvertBack is not supported.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using BrareVan.LorbeRel.Infrastructure.UI.Abstractions.FeatureDisclaimer;
using BrareVan.UI.Localization.Extensions;

namespace LorbeRel.Application.Converters.Implementation;

public class FeatureDisclaimerAltTextConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is not FeatureDisclaimerAltText altTextValue)
        {
            return string.Empty;
        }

        var arguments = altTextValue.TranslationKeys
            .Select(key => key.GetEnumValue())
            .ToArray();

        // The n-th key fills placeholder {n}, so a Format that refers past the key count makes
        // string.Format throw a FormatException.
        return string.Format(
            altTextValue.Format,
            [.. arguments]);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
