/*
 * Negates a bool in both directions, which lets it serve two-way bindings.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace LorbeRel.Application.Converters.Implementation;
using BooleanValueConverter = ValueConverter<bool, bool>;

[ValueConversion(typeof(bool), typeof(bool))]
public sealed class InverseBooleanConverter : BooleanValueConverter
{
    protected override bool CoreConvert(bool value, Type targetType, object parameter, CultureInfo culture)
    {
        // True becomes false and false becomes true; ConvertBack applies the same negation, which
        // undoes this one.
        return !value;
    }

    protected override bool CoreConvertBack(bool value, Type targetType, object parameter, CultureInfo culture)
    {
        return !value;
    }
}
