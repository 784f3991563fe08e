/*
 * Turns an int count into visibility: zero collapses and any other count shows. A value that is
 * not an int also shows.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace LorbeRel.Views.Settings.Common.Converters;

public class InverseZeroCountToVisibilityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object? parameter, CultureInfo culture)
    {
        if (value is not int count)
        {
            return Visibility.Visible;
        }

        return count == 0 ? Visibility.Collapsed : Visibility.Visible;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
