/*
 * Turns a DeviceType into a platform name for display, falling back to the NoData text for null
 * input, for input of another type and for enum values the switch doesn't list.
 */
using BrareVan.LorbeRel.Meshnet.Contracts.Models;
using BrareVan.UI.Localization.Extensions;
using System;
using System.Globalization;
using System.Windows.Data;
using static LorbeRel.Resources.TranslationKeys;

namespace LorbeRel.Application.Converters.Implementation
{
    public class DeviceTypeToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null and any non-DeviceType value both end up with the text that GetEnumValue gives
            // for the NoData key.
            if(value is null)
            {
                return NoData.GetEnumValue();
            }

            if (value is DeviceType deviceType)
            {
                return ToTranslatedOsType(deviceType);
            }

            return NoData.GetEnumValue();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotImplementedException();

        private static string ToTranslatedOsType(DeviceType deviceType)
        {
            // The platform names are fixed literals; only the fallback arm goes through
            // GetEnumValue, so an unlisted DeviceType shows the same text as missing data.
            return deviceType switch
            {
                DeviceType.WINDOWS => "Windows",
                DeviceType.MACOS => "macOS",
                DeviceType.LINUX => "Linux",
                DeviceType.ANDROID => "Android",
                DeviceType.IOS => "iOS",
                DeviceType.ANDROID_TV => "Android TV",
                _ => NoData.GetEnumValue()
            };
        }
    }
}
