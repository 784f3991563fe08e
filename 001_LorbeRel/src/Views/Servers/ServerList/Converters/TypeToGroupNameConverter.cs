/*
 * Assigns each search result item to one of three groups by its model type: countries (Order 1),
 * cities (Order 2) and servers (Order 3). With SearchGroupOrderComparer the groups appear in that
 * order. Each converter instance hands back the same group object for every item of a kind, so
 * items of that kind share one group. Speciality models join the group of their plain counterpart.
 */
using LorbeRel.Application.ViewModels.Servers.ServerList.Models;
using LorbeRel.Application.ViewModels.Servers.ServerList.Models.Speciality;
using LorbeRel.Resources;
using System;
using System.Globalization;
using System.Windows.Data;

namespace LorbeRel.Views.Servers.ServerList.Converters;

public class TypeToGroupNameConverter : IValueConverter
{
    private readonly SearchServerGroup _countriesGroup = new(
        TranslationKeys.COUNTRIES,
        1,
        "SearchResultsCountryGroup"
    );

    private readonly SearchServerGroup _citiesGroup = new(
        TranslationKeys.CITIES,
        2,
        "SearchResultsCityGroup"
    );

    private readonly SearchServerGroup _searchServersGroup = new(
        TranslationKeys.SERVERS,
        3,
        "SearchResultsServerGroup"
    );

    public object Convert(object value, Type targetType, object? parameter, CultureInfo culture)
    {
        // Any other item type throws NotImplementedException.
        return value switch
        {
            Server or SpecialityServer => _searchServersGroup,
            City or SpecialityCity => _citiesGroup,
            Country or SpecialityCountry => _countriesGroup,
            _ => throw new NotImplementedException()
        };
    }

    public object ConvertBack(object value, Type targetType, object? parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
