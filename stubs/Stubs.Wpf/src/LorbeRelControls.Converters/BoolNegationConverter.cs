// Stands in for the LorbeRel controls library (LorbeRelControls): negates a bool (as a Visibility where the target is one: shown when false).
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace LorbeRelControls.Converters
{
    public class BoolNegationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is bool b ? targetType == typeof(Visibility) ? (b ? Visibility.Collapsed : Visibility.Visible) : !b : value;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Convert(value, targetType, parameter, culture);
    }
}
