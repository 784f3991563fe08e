using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace LorbeRel.NewViews.SidePanel.Converters
{
    /// <summary>
    /// Visible when the first value (a list type) is the one the parameter names and the second value (another element's
    /// visibility) is Visible; otherwise Collapsed.
    /// </summary>
    public class TypeAndVisibilityToVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var isType = values.Length > 0 && values[0] != null && values[0] != DependencyProperty.UnsetValue
                && string.Equals(System.Convert.ToString(values[0] is Enum type ? System.Convert.ToInt32(type, culture) : values[0], culture), parameter?.ToString(), StringComparison.Ordinal);
            var isVisible = values.Length > 1 && values[1] is Visibility.Visible;

            return isType && isVisible ? Visibility.Visible : Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
