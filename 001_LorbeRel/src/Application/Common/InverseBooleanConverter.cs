using System;
using System.Globalization;
using LorbeRel.Application.Converters.Implementation;
using System.Windows.Data;

namespace LorbeRel.Application.Common
{
    /// <summary>Represents a converter that converts <see cref="Boolean"/> values.</summary>
    [ValueConversion(typeof(bool), typeof(bool))]
    public sealed class InverseBooleanConverter : ValueConverter<bool, bool>
    {
        // Overrides

        /// <summary>Returns the not (!) of the specified Boolean value.</summary>
        /// <param name="value">A <see cref="Boolean"/> value.</param>
        /// <param name="parameter">An optional parameter to be used in the converter logic.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>The not (!) of <paramref name="value"/>.</returns>
        protected override bool CoreConvert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            // The base class ValueConverter handles the unboxing and type checks.
            return !value;
        }

        /// <summary>Returns the not (!) of the specified Boolean value.</summary>
        /// <param name="value">A <see cref="Boolean"/> value.</param>
        /// <param name="parameter">An optional parameter to be used in the converter logic.</param>
        /// <param name="targetType">The type of the binding source property.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>The not (!) of <paramref name="value"/>.</returns>
        protected override bool CoreConvertBack(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            // Inversion is its own inverse, so two-way bindings round-trip exactly.
            return !value;
        }
    }
}
