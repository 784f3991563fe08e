/*
 * Doubles every underscore in a label so WPF shows it as a literal character rather than as an
 * access-key marker; a null value passes through as null.
 */
using System;
using System.Globalization;
using LorbeRel.Application.Converters.Implementation;
using LorbeRel.Shared;

namespace LorbeRel.Views.Settings.Converters;

public class LabelInvalidCharsConverter : ValueConverter<string, string>
{
    protected override string CoreConvert(string? value, Type targetType, object parameter, CultureInfo culture)
    {
        return value?.ContainsIgnoringCase("_") == true ? value.Replace("_", "__") : value;
    }
}
