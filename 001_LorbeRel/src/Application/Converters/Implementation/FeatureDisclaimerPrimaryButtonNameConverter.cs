/*
 * Produces a label for a feature disclaimer's primary button by joining a description with the
 * button's alternate text. The input is expected as [disclaimer, compared value]; any other shape
 * yields an empty string.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using BrareVan.LorbeRel.Infrastructure.UI.Abstractions.FeatureDisclaimer;
using BrareVan.UI.Localization.Extensions;

namespace LorbeRel.Application.Converters.Implementation;

public class FeatureDisclaimerPrimaryButtonNameConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        if (values != null && values.Length == 2 && values[0] is IFeatureDisclaimer disclaimer)
        {
            string description;
            // This is a reference comparison: when the second value is some other object, the
            // alternate format is filled with the text GetEnumValue gives for each key; when it is
            // the same disclaimer, the plain description is used.
            if (disclaimer != values[1])
            {
                var alternateDescriptions = disclaimer.AltText.Format;
                var args = disclaimer.AltText.TranslationKeys.Select(k => k.GetEnumValue()).ToArray();
                description = string.Format(
                    alternateDescriptions,
                    args);
            }
            else
            {
                description = disclaimer.DescriptionText.GetEnumValue();
            }
            
            // For a description "New feature" and button text "Open", the result is "New feature,
            // Open".
            return $"{description}, {disclaimer.PrimaryButton.AltText.GetEnumValue()}";
        }

        return string.Empty;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
