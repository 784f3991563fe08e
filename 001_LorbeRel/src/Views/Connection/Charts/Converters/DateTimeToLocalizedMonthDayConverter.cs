/*
 * Formats a bound DateTime as month and day. It strips the year from the default UI culture's
 * short date pattern, and passes other values through unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace LorbeRel.Views.Connection.Charts.Converters;

public class DateTimeToLocalizedMonthDayConverter : IValueConverter
{
    /// <summary>
    /// Trim removes 'y', 'Y' and the separator only at both ends. For example, "M/d/yyyy" becomes
    /// "M/d" and "yyyy-MM-dd" becomes "MM-dd".
    /// </summary>
    private string DateFormat => CultureInfo.DefaultThreadCurrentUICulture.DateTimeFormat.ShortDatePattern
        //trim the year and the date separators around it
        .Trim(("yY" + CultureInfo.DefaultThreadCurrentUICulture.DateTimeFormat.DateSeparator).ToCharArray());

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is DateTime time ? time.ToString(DateFormat) : value;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
