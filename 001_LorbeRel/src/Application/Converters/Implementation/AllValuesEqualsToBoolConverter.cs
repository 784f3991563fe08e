/*
 * Reports whether every value in a multi-binding equals the first, giving false for an empty
 * array; converting back is not supported.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace LorbeRel.Application.Converters.Implementation;

/// <summary>
/// Convert object array to <see cref="bool"/> value
/// based on array content
/// </summary>
public class AllValuesEqualsToBoolConverter : IMultiValueConverter
{
    public object Convert(object?[] values, Type targetType, object parameter, CultureInfo culture)
    {
        if (values.Length == 0)
        {
            return false;
        }

        // Object.Equals treats two nulls as equal, so [null, null] gives true, while [1, 1, 2]
        // gives false.
        return values.All(x => Equals(x, values[0]));
    }

    public object?[] ConvertBack(object? value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
