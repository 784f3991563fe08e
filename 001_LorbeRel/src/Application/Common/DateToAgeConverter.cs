/*
 * Turns a DateTime into a localized relative-age text for WPF bindings. Convert measures the time
 * from the value to now in UTC and picks the coarsest fitting unit: just now, minutes, hours,
 * days, weeks, months or years. Non-DateTime values pass through unchanged, and conversion back is
 * not supported.
 */
using LorbeRel.Core.Extensions;
using LorbeRel.Resources;
using System;
using System.Globalization;
using System.Windows.Data;

namespace LorbeRel.Application.Common
{
    public class DateToAgeConverter : IValueConverter
    {
        /// <summary>
        /// DaysInAMonth equals DaysInAYear divided by 12.
        /// </summary>
        public const double DaysInAYear = 365.24d;
        public const double DaysInAMonth = 30.436666666666667D;
        public const double EpsilonError = 0.001;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DateTime dateTimeValue)
            {
                // A value of Unspecified kind is treated as local time by ToUniversalTime.
                var convertedDateTime = dateTimeValue.ToUniversalTime();
                var totalAge = DateTime.UtcNow - convertedDateTime;

                if (totalAge.TotalMinutes < 1)
                {
                    return TranslationKeys.UcTimeJustNow.GetValue();
                }

                if (totalAge.TotalHours < 1)
                {
                    return TranslationKeys.UcTimeMinutesAgo.GetValue(totalAge.Minutes);
                }

                var totalDays = totalAge.TotalDays;
                if (totalDays < 1)
                {
                    return TranslationKeys.UcTimeHoursAgo.GetValue(totalAge.Hours);
                }

                // Days under 14 show as days; 14 to 30 days show as whole weeks, for example 20
                // days gives 20 / 7 = 2 weeks.
                if (totalDays < 14)
                {
                    return TranslationKeys.UcTimeDaysAgo.GetValue(totalAge.Days);
                }

                if (totalDays < 31)
                {
                    return TranslationKeys.UcTimeWeeks.GetValue(totalAge.Days / 7);
                }

                if (totalDays < DaysInAYear)
                {
                    // The epsilon lifts values a rounding error below a whole month, for example
                    // 1.9999 to 2.0009, before truncation; 100 days gives 3.2855 + 0.001,
                    // truncated to 3 months.
                    var numMonths = (int)((totalDays / DaysInAMonth) + EpsilonError);
                    return TranslationKeys.UcTimeMonthsAgo.GetValue(numMonths);
                }

                // Truncates to whole years, for example 800 days / 365.24 = 2.19 gives 2.
                return TranslationKeys.UcTimeYears.GetValue((int) (totalDays / DaysInAYear));
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
    }
}
