// Stands in for the LorbeRel controls library (LorbeRelControls): negates a bool.
using System;
using System.Globalization;
using System.Windows.Data;

namespace LorbeRelControls.Converters
{
    public class BoolNegationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value is bool b ? !b : value;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Convert(value, targetType, parameter, culture);
    }
}
