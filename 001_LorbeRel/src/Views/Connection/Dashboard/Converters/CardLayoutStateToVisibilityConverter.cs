/*
 * WPF binding converter that makes an element visible only when the bound card layout state is
 * Dashboard, and collapses it for every other state.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using LorbeRel.Application.ViewModels.Connection.Dashboard.ViewModels;

namespace LorbeRel.Views.Connection.Dashboard.Converters;

public class CardLayoutStateToVisibilityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is CardLayoutState cardLayoutState)
        {
            return cardLayoutState == CardLayoutState.Dashboard ? Visibility.Visible : Visibility.Collapsed;
        }
        // A null or non-CardLayoutState value falls through to Collapsed instead of failing the
        // binding.
        return Visibility.Collapsed;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
