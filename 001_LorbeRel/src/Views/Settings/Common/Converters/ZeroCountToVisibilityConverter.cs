/*
 * Turns an int count into visibility: zero shows and any other count collapses. A value that is
 * not an int also collapses.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace LorbeRel.Views.Settings.Common.Converters;

public class ZeroCountToVisibilityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object? parameter, CultureInfo culture)
    {
        if (value is not int count)
        {
            return Visibility.Collapsed;
        }

        return count == 0 ? Visibility.Visible : Visibility.Collapsed;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
