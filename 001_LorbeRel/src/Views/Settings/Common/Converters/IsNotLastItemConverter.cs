/*
 * Yields false only when the item in values[0] equals the item at position count - 1 of the
 * ItemCollection in values[1], with count taken from values[2]. For example, count 3 compares
 * against items[2]. A missing collection, a non-int count, zero, or a count larger than the
 * collection gives true. Any number of values other than three throws.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;

namespace LorbeRel.Views.Settings.Common.Converters;

public class IsNotLastItemConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        if (values.Length != 3)
        {
            throw new ArgumentException("IsNotLastItemConverter takes 3 arguments: the item, the items collection and its count.");
        }

        if (values[1] is not ItemCollection items || values[2] is not int count || count == 0 || count > items.Count)
        {
            return true;
        }

        var lastItem = items[count - 1];
        var currentItem = values[0];
            
        // Equals is used, so value equality of the items counts, not only the same reference.
        return !Equals(lastItem, currentItem);
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
