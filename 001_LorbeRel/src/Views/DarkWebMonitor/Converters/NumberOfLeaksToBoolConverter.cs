/*
 * Turns a leak count into a bool for bindings, giving true only when the count is above zero.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace LorbeRel.Views.DarkWebMonitor.Converters
{
    internal class NumberOfLeaksToBoolConverter : IValueConverter
    {
        /// <summary>
        /// A null value is treated as 0 and gives false, and a boxed value that is not an int fails
        /// the cast. For example, 3 gives true, while 0 or -1 give false.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => (int)(value ?? 0) > 0 ? true : false;

        /// <summary>
        /// Reverse conversion is unsupported, so a TwoWay binding that writes back through this
        /// converter throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
