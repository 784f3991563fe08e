/*
 * Value converter that picks one of three configured objects for an item container, based on which
 * tab item the container holds. The first available top-docked tab gets FirstValue, the first
 * available bottom-docked tab gets LastValue, and every other item gets InBetweenValue. A value
 * that is not a container inside an ItemsControl also gets InBetweenValue.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using LorbeRel.Application.Core.ViewModels.Shell;

namespace LorbeRel.NewViews.Shell
{
    public class NavigationBarMarginConverter : IValueConverter
    {
        public object FirstValue { get; set; }
        public object LastValue { get; set; }
        public object InBetweenValue { get; set; }
        public bool ItemIsUIContainer { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            lock (value)
            {
                if (value is DependencyObject element)
                {
                    // Returns null when the element is not a generated item container, which falls
                    // through to InBetweenValue.
                    var parentItemsControl = ItemsControl.ItemsControlFromItemContainer(element);

                    if (parentItemsControl != null)
                    {
                        var firstTab = parentItemsControl.ItemsSource.OfType<IMainScreenTab>()
                            .FirstOrDefault(x => x.Available && x.Docking == Dock.Top);
                        // This is the first available bottom-docked tab, not the last item in the
                        // list. For tabs A (top, available), B (top), C (bottom, unavailable) and
                        // D (bottom, available), A gets FirstValue, D gets LastValue, and B and C
                        // get InBetweenValue.
                        var lastTab = parentItemsControl.ItemsSource.OfType<IMainScreenTab>()
                            .FirstOrDefault(x => x.Available && x.Docking == Dock.Bottom);

                        // Maps the container back to its data item so it can be compared with the
                        // tabs found above.
                        var itemContainerIdentity = parentItemsControl.ItemContainerGenerator.ItemFromContainer(element);

                        // The casts to object make these reference comparisons of the data items.
                        return itemContainerIdentity == (object)firstTab
                            ? FirstValue
                            : itemContainerIdentity == (object)lastTab
                                ? LastValue
                                : InBetweenValue;
                    }
                }

                return InBetweenValue;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Throws, so bindings using this converter must stay one-way.
            throw new NotImplementedException();
        }
    }
}
