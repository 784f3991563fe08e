/*
 * Maps a pause duration number to the translation key for its button text. The values 5, 15, 30,
 * 60 and 1440 each have their own key. Any other number, null, or a value that does not parse as
 * an int maps to the indefinite key. Example: "60" or 60 gives ConnectDurationOneHour.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using LorbeRel.Resources;

namespace LorbeRel.Views.Connection.Dashboard.Converters;

public class PauseDurationToButtonTextKeyConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object parameter, CultureInfo culture)
    {
        if (!int.TryParse(value?.ToString(), out var duration))
        {
            return TranslationKeys.ConnectDurationIndefinitely;
        }

        return duration switch
        {
            5 => TranslationKeys.ConnectDurationFiveMinutes,
            15 => TranslationKeys.ConnectDurationFifteenMinutes,
            30 => TranslationKeys.ConnectDurationThirtyMinutes,
            60 => TranslationKeys.ConnectDurationOneHour,
            1440 => TranslationKeys.ConnectDurationOneDay,
            _ => TranslationKeys.ConnectDurationIndefinitely,
        };
    }

    public object? ConvertBack(object? value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
