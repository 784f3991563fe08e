/*
 * Turns a list of cities into a subheading. A list with a single entry shows that city's display
 * name, and any other count formats the ListPlusX translation with the count minus one. Input that
 * is not an IList gives null.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Data;
using BrareVan.UI.Localization.Extensions;
using LorbeRel.Resources;
using LorbeRel.Application.ViewModels.Servers.ServerList.Models;
using LorbeRel.Application.ViewModels.Servers.ServerList.Models.Speciality;

namespace LorbeRel.Views.Connection.Converters;

public class ServerListItemSubheadingConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is not IList cities)
        {
            return null;
        }

        if (cities.Count == 1)
        {
            return GetCityName(cities);
        }

        // Three cities pass 2 to the format, the number of cities beyond the first.
        return string.Format(TranslationKeys.ListPlusX.GetEnumValue(), cities.Count - 1);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }

    private static string? GetCityName(IList cities)
    {
        // A SpecialityCity is unwrapped to its City, and an element of any other type gives null.
        return cities[0] is SpecialityCity specialityCity ? specialityCity.City.DisplayName : (cities[0] as City)?.DisplayName;
    }
}
