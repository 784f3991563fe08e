/*
 * One-way binding converter that shows an element only when a collection of ICountableItem has at
 * least two items marked IsCountable.
 */
using LorbeRel.Application.Core.ViewModels.Servers;
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace LorbeRel.Views.Servers
{
    public class CountToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var list = value as System.Collections.Generic.IEnumerable<ICountableItem>;
            // A null value, or a value that is not an IEnumerable<ICountableItem>, collapses the
            // element; three items with two of them countable give Visible.
            return list == null || list.Count(item => item.IsCountable) <= 1 ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
