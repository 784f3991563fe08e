using System;
using System.Windows.Data;
using LorbeRel.Core.Extensions;
using LorbeRel.Core.Models.Localization;

namespace LorbeRel.Application.Converters.Implementation;

/// <summary>
/// Translates enum value to a translated string.
/// Expect the input value will be enum with specific attributes to specify translation key.
/// </summary>
public class EnumTranslatedDescriptionConverter : IValueConverter
{
    /// <summary>
    /// The value must be a non-null enum; anything else throws on the cast.
    /// </summary>
    public object Convert(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture) =>
        ((Enum)value!).GetTranslation();

    /// <summary>
    /// Back-conversion always yields an empty string and never an enum.
    /// </summary>
    public object ConvertBack(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture) =>
        string.Empty;
}
