/*
 * Base for typed WPF value converters. Derived classes implement CoreConvert from T to V and may
 * override CoreConvertBack, while the untyped interface methods check the input type first.
 */
using System;
using System.Globalization;
using System.Windows;

namespace LorbeRel.Application.Converters.Implementation
{
    public abstract class ValueConverter<T, V> : System.Windows.Data.IValueConverter
    {
        protected abstract V CoreConvert(T value, Type targetType, object parameter, CultureInfo culture);

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // An input that is not a T, null included, becomes DependencyProperty.UnsetValue, and
            // so does a null result; WPF then falls back to the binding's fallback value.
            return value is T val
                ? CoreConvert(val, targetType, parameter, culture) ?? DependencyProperty.UnsetValue
                : DependencyProperty.UnsetValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is V val
                ? CoreConvertBack(val, targetType, parameter, culture) ?? DependencyProperty.UnsetValue
                : DependencyProperty.UnsetValue;
        }

        /// <summary>
        /// Converting back throws unless a derived class overrides this.
        /// </summary>
        protected virtual T CoreConvertBack(V value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

    }
}
