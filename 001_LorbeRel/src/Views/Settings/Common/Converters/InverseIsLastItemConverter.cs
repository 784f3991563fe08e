/*
 * Yields true unless the first of its two values is an int index that is the last position of a
 * list whose int length is the second value. For example, index 2 with length 3 is the last item
 * and gives false. A non-int value gives true, and any number of values other than two throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace LorbeRel.Views.Settings.Common.Converters;

public class InverseIsLastItemConverter : IMultiValueConverter
{
    public object Convert(object[] value, Type targetType, object? parameter, CultureInfo culture)
    {
        if (value.Length != 2)
        {
            throw new ArgumentException(
                "InverseIsLastItemConverter takes 2 arguments, index of the item in the list and length of the list. ");
        }

        var isLast = value[0] is int itemIndex && value[1] is int listLength && itemIndex + 1 == listLength;

        return !isLast;
    }

    public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
