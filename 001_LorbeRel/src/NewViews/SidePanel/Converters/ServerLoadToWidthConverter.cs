using System;
using System.Globalization;
using System.Windows.Data;

namespace LorbeRel.NewViews.SidePanel.Converters
{
    /// <summary>
    /// The width of a server's load bar: its load (percent) of the full width. Values that are not numbers give 0.
    /// </summary>
    public class ServerLoadToWidthConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values.Length < 2 || values[0] is not IConvertible load || values[1] is not double width)
            {
                return 0d;
            }

            var percent = System.Convert.ToDouble(load, culture);
            return Math.Max(0d, Math.Min(100d, percent)) / 100d * width;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
