/*
 * WPF converter that reports whether a bound item container is the last entry in its ItemsControl.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace LorbeRel.Application.Common
{
    public class LastListViewItemToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The bound value must be the item container itself; any other type throws here.
            var container = (DependencyObject) value;
            var parent = ItemsControl.ItemsControlFromItemContainer(container);
            var lastItem = parent.Items.Count - 1;
            var itemIndex = parent.ItemContainerGenerator.IndexFromContainer(container);

            // With 5 items the last index is 4, so only the container at index 4 yields true.
            return itemIndex == lastItem;
        }

        public object ConvertBack(object value, Type targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
