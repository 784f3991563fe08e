// Stands in for Caliburn.Micro.ViewModelBinder (Caliburn.Micro's WPF platform part, not served): sets the
// view's DataContext and binds its named elements by convention: a button (or a click inside another element) to the method of its name (and
// IsEnabled to Can<name>), a content control to the view of the model in the property of its name, and
// items, text, check and visibility properties to the property of their name. Items with no template of
// their own show each item's view (a tab control its selected item's, under its DisplayName), and a
// selector's selection follows Active<singular name>. Conventions apply once per view (a cached view shown again keeps its bindings).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Caliburn.Micro
{
    public static class ViewModelBinder
    {
        private static readonly ConditionalWeakTable<DependencyObject, object> ConventionsApplied = new ConditionalWeakTable<DependencyObject, object>();

        public static void Bind(object viewModel, DependencyObject view, object context)
        {
            if (view is FrameworkElement element)
            {
                element.DataContext = viewModel;
            }

            if (viewModel is IViewAware viewAware)
            {
                viewAware.AttachView(view, context);
            }

            if (ConventionsApplied.TryGetValue(view, out _))
            {
                return;
            }

            ConventionsApplied.Add(view, viewModel);

            var type = viewModel.GetType();
            foreach (var named in GetNamedElements(view, type))
            {
                var method = type.GetMethod(named.Name, BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
                if (named is ButtonBase button && method != null)
                {
                    button.Click += (s, e) => method.Invoke(viewModel, null);
                    if (type.GetProperty("Can" + named.Name) != null)
                    {
                        button.SetBinding(UIElement.IsEnabledProperty, new Binding("Can" + named.Name));
                    }

                    continue;
                }

                // Any other element named for a method (a bar with its action control) calls it when a button in it is clicked.
                if (method != null)
                {
                    named.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler((s, e) => method.Invoke(viewModel, null)));
                    continue;
                }

                var property = type.GetProperty(named.Name);
                if (property != null)
                {
                    BindProperty(named, property, type);
                }
            }
        }

        private static void BindProperty(FrameworkElement element, PropertyInfo property, Type type)
        {
            var twoWay = property.CanWrite ? BindingMode.TwoWay : BindingMode.OneWay;
            switch (element)
            {
                case ContentControl contentControl when !(element is ButtonBase):
                    contentControl.SetBinding(ContentControl.ContentProperty, new Binding(property.Name) { Converter = new ModelToViewConverter() });
                    break;
                case ItemsControl itemsControl:
                    itemsControl.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(property.Name));
                    BindItems(itemsControl, property.Name, type);
                    break;
                case ToggleButton toggleButton:
                    toggleButton.SetBinding(ToggleButton.IsCheckedProperty, new Binding(property.Name) { Mode = twoWay });
                    break;
                case TextBox textBox:
                    textBox.SetBinding(TextBox.TextProperty, new Binding(property.Name) { Mode = twoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
                    break;
                case TextBlock textBlock:
                    textBlock.SetBinding(TextBlock.TextProperty, new Binding(property.Name) { Mode = BindingMode.OneWay });
                    break;
                default:
                    if (property.PropertyType == typeof(bool))
                    {
                        element.SetBinding(UIElement.VisibilityProperty, new Binding(property.Name) { Converter = new BooleanToVisibilityConverter() });
                    }

                    break;
            }
        }

        private static void BindItems(ItemsControl itemsControl, string name, Type type)
        {
            if (itemsControl.ItemTemplate == null && itemsControl.ItemTemplateSelector == null && string.IsNullOrEmpty(itemsControl.DisplayMemberPath))
            {
                var viewOfItem = new FrameworkElementFactory(typeof(ContentControl));
                viewOfItem.SetBinding(ContentControl.ContentProperty, new Binding { Converter = new ModelToViewConverter() });
                var template = new DataTemplate { VisualTree = viewOfItem };
                if (itemsControl is TabControl tabControl)
                {
                    tabControl.ContentTemplate ??= template;
                    tabControl.DisplayMemberPath = nameof(IHaveDisplayName.DisplayName);
                }
                else
                {
                    itemsControl.ItemTemplate = template;
                }
            }

            var singular = name.EndsWith("s") ? name.Substring(0, name.Length - 1) : name;
            var selected = new[] { "Active", "Selected", "Current" }.Select(prefix => type.GetProperty(prefix + singular)).FirstOrDefault(p => p != null);
            if (itemsControl is Selector selector && selected != null)
            {
                selector.SetBinding(Selector.SelectedItemProperty, new Binding(selected.Name) { Mode = selected.CanWrite ? BindingMode.TwoWay : BindingMode.OneWay });
            }
        }

        private static IEnumerable<FrameworkElement> GetNamedElements(DependencyObject root, Type type)
        {
            foreach (var child in LogicalTreeHelper.GetChildren(root).OfType<DependencyObject>())
            {
                if (child is FrameworkElement element && !string.IsNullOrEmpty(element.Name))
                {
                    yield return element;
                }

                // The inside of a content control bound to a model's property belongs to the view it will show, not to this
                // one; other content controls' content and headers (an expander's) are looked into.
                if (child is ContentControl named && !string.IsNullOrEmpty(named.Name) && !(child is ButtonBase) && type.GetProperty(named.Name) != null)
                {
                    continue;
                }

                foreach (var descendant in GetNamedElements(child, type))
                {
                    yield return descendant;
                }
            }
        }

        private sealed class ModelToViewConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                if (value == null || value is UIElement || value is string)
                {
                    return value;
                }

                var view = ViewLocator.LocateForModel(value, null, null);
                Bind(value, view, null);

                return view;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }
    }
}
