/*
 * Binding converter that turns a double scale into its reciprocal, for example 2.0 into 0.5; other
 * values pass through unchanged and converting back throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace LorbeRel.Views.Map.Converters
{
    internal class ScaleToInverseScaleConverter : IValueConverter
    {
        public object? Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is double)
            {
                double scale = (double)value;
                // A scale of 0 yields positive infinity rather than an exception.
                return 1.0 / scale;
            }
            return value;
        }

        public object? ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
