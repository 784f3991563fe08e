/*
 * Converts a string country code to a FlagType by calling the GetValueFromDescription extension on
 * it. Any other value, null included, is returned unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Melranex.UI.Controls.Controls.Icons;
using LorbeRel.Core.Extensions;

namespace LorbeRel.Views.Dashboard.Connection.Converters
{
    internal class CountryCodeToFlagTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is string countryCode ? countryCode.GetValueFromDescription<FlagType>() : value;

        /// <summary>
        /// ConvertBack throws, so this converter only works in one-way bindings.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotImplementedException();
    }
}
