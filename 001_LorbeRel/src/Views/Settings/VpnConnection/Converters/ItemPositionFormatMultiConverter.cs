/*
 * Multi-binding converter that turns a format string into a position label such as "3 of 5".
 * values[0] is the format, values[1] an optional format used for the first item, values[2] the
 * current item and values[3] the list. Values from index 5 onward become extra format arguments.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace LorbeRel.Views.Settings.VpnConnection.Converters
{
    public class ItemPositionFormatMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Fewer than five values or wrong types yield UnsetValue, which leaves the binding
            // target unchanged.
            if (values.Length < 5 || values[0] is not string label || values[3] is not IList collection)
            {
                return DependencyProperty.UnsetValue;
            }

            // The position is 1-based; an item not in the list gives IndexOf -1, so the position
            // becomes 0.
            var currentItemPosition = collection.IndexOf(values[2]) + 1;

            if (currentItemPosition == 1 && values[1] is string firstValueText)
            {
                label = firstValueText;
            }

            var formatParameters = new List<object> { currentItemPosition, collection.Count };
            formatParameters.AddRange(values.Skip(5));

            // For the third of five items, "{0} of {1}" becomes "3 of 5"; values[5] and later fill
            // {2} and higher.
            return string.Format(culture, label, formatParameters.ToArray());
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
