/*
 * Multi-value binding converter that returns true when any bound value equals some element of the
 * parameter array, using Array.IndexOf equality. Null or empty values, or a parameter that is not
 * an array, give false, and converting back is not supported.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace LorbeRel.Application.Converters.Implementation;

public class AnyValuesEqualsToAnyOfParametersBoolConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        Array arrayParameters;

        if (values is not null
            && values.Length != 0
            && (arrayParameters = parameter as Array) is not null)
        {
            return values.Any(x => Array.IndexOf(arrayParameters, x) >= 0);
        }

        return false;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
