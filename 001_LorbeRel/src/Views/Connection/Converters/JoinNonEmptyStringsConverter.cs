/*
 * A multi-binding converter that joins the string form of each bound value, using the parameter as
 * separator or ", " by default. It drops null, empty and whitespace-only values, and returns an
 * empty string when none are left or values is null. Example: ["Paris", null, " ", "FR"] gives
 * "Paris, FR".
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace LorbeRel.Views.Connection.Converters;

internal class JoinNonEmptyStringsConverter : IMultiValueConverter
{
    public object Convert(object?[]? values, Type targetType, object parameter, CultureInfo culture)
    {
        var separator = parameter as string ?? ", ";
        var nonEmptyValues = (values?.Select(v => v?.ToString()).Where(s => !string.IsNullOrWhiteSpace(s)).ToArray()) ?? [];

        return nonEmptyValues.Length != 0
            ? string.Join(separator, nonEmptyValues)
            : string.Empty;
    }

    public object?[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
