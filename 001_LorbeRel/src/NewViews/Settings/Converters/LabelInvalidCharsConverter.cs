/*
 * Doubles every underscore in a label string so WPF access-key handling shows a literal
 * underscore; for example, "my_vpn" becomes "my__vpn". Null maps to null.
 */
using System;
using System.Globalization;
using LorbeRel.Application.Converters.Implementation;
using LorbeRel.Shared;

namespace LorbeRel.NewViews.Settings.Converters
{
    public class LabelInvalidCharsConverter : ValueConverter<string, string>
    {
        protected override string CoreConvert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }
            return value.ContainsIgnoringCase("_") ? value.Replace("_", "__") : value;
        }
    }
}
