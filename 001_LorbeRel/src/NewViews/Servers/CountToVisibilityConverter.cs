/*
 * Maps a collection of ICountableItem to a Visibility for one-way binding: the element shows only
 * when more than one item reports IsCountable.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using LorbeRel.Application.Core.ViewModels.Servers;

namespace LorbeRel.NewViews.Servers
{
    public class CountToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var collection = value as IEnumerable<ICountableItem>;
            // Null or a value of another type collapses; for example, three items with one
            // countable give a count of 1, so the result is Collapsed.
            return collection == null || collection.Count(item => item.IsCountable) <= 1 ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
