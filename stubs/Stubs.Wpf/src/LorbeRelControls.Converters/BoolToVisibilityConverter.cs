// Stands in for the LorbeRel controls library (LorbeRelControls): bool to Visibility.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace LorbeRelControls.Converters
{
    public class BoolToVisibilityConverter : IValueConverter
    {
        public VisibilityConvertType ConvertType { get; set; } = VisibilityConvertType.CollapsedWhenFalse;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var visible = value is true;
            return (ConvertType == VisibilityConvertType.CollapsedWhenTrue ? !visible : visible) ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var visible = value is Visibility.Visible;
            return ConvertType == VisibilityConvertType.CollapsedWhenTrue ? !visible : visible;
        }
    }
}
