/*
 * Packs a multi-binding's values into one command parameter, either as the raw array or, when the
 * converter parameter is a Type, as a new instance of that type built from the values.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Data;

namespace LorbeRel.Application.Converters.Implementation;

public class GenericCommandParameterConverter : IMultiValueConverter
{
    public object? Convert(object[] values, Type targetType, object? parameter, CultureInfo culture)
    {
        // UnsetValue appears while a binding hasn't resolved yet; returning null avoids building
        // an object from incomplete input.
        if (values.Any(x => x == DependencyProperty.UnsetValue))
        {
            return null;
        }

        if (parameter is not Type parameterType)
        {
            return values;
        }

        // Only the parameter count is matched: for values [a, b], the first public constructor
        // taking two arguments is invoked as ctor(a, b), so argument order must follow binding
        // order.
        var constructor = parameterType.GetConstructors().FirstOrDefault(c => c.GetParameters().Length == values.Length)
                          ?? throw new InvalidOperationException(
                              $"No suitable constructor found for type {parameterType.Name}.");

        return constructor.Invoke(values);
    }

    public object[] ConvertBack(object? value, Type[] targetTypes, object? parameter, CultureInfo culture) => throw new NotSupportedException();
}
