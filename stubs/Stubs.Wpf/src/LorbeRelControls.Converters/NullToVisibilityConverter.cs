// Stands in for the LorbeRel controls library (LorbeRelControls): null to Visibility.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace LorbeRelControls.Converters
{
    public class NullToVisibilityConverter : IValueConverter
    {
        public VisibilityConvertType ConvertType { get; set; } = VisibilityConvertType.CollapsedWhenNull;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var visible = value != null;
            return (ConvertType == VisibilityConvertType.CollapsedWhenNotNull ? !visible : visible) ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
