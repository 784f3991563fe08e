/*
 * Returns true when the bound value, parsed as an integer, is greater than the integer given as
 * the converter parameter.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace LorbeRel.Views.DashboardOld.Converters
{
    public class IntegerGreaterThanParameterConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Both sides go through ToString and int.TryParse. So 5 against "3" gives true, 3
            // against "3" gives false, and null or 2.5 fails to parse and gives false.
            if (int.TryParse(value?.ToString(), out int valueInt))
            {
                if (int.TryParse(parameter?.ToString(), out int paramInt))
                {
                    return valueInt > paramInt;
                }
            }
            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
