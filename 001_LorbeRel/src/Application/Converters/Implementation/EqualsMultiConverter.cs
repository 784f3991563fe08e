/*
 * Reports, as a bool, whether exactly two bound values are equal; the conversion works one way
 * only.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace LorbeRel.Application.Converters.Implementation;

public sealed class EqualsMultiConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        // Static object.Equals treats two nulls as equal, so [null, null] gives true, while any
        // count other than two gives false.
        return values is not null && values.Length == 2 && Equals(values[0], values[1]);
    }

    public object?[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
