// Stands in for ControlzEx's PropertyChangeNotifier (the ControlzEx package is not served): raises ValueChanged when a property of an object changes.
using System;
using System.Windows;
using System.Windows.Data;

namespace ControlzEx
{
    public sealed class PropertyChangeNotifier : DependencyObject
    {
        private static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(object), typeof(PropertyChangeNotifier), new PropertyMetadata(null, OnValueChanged));

        public PropertyChangeNotifier(DependencyObject propertySource, string path)
        {
            BindingOperations.SetBinding(this, ValueProperty, new Binding(path) { Source = propertySource, Mode = BindingMode.OneWay });
        }

        public event EventHandler? ValueChanged;

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) =>
            ((PropertyChangeNotifier)d).ValueChanged?.Invoke(d, EventArgs.Empty);
    }
}
