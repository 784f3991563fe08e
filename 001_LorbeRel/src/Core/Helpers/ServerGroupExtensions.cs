using LorbeRel.Core.Models.Servers;

namespace LorbeRel.Core.Helpers;

public static class ServerGroupExtensions
{
    /// <summary>
    /// The query that connects to the best server of the group.
    /// </summary>
    public static VpnServerQuery Query(this ServerGroup group) => group switch
    {
        CategoryCity city => new VpnServerQuery { CityId = city.Id, CategoryId = city.CategoryId },
        CategoryCountry country => new VpnServerQuery { CountryId = country.Id, CategoryId = country.CategoryId },
        City city => new VpnServerQuery { CityId = city.Id },
        Country country => new VpnServerQuery { CountryId = country.Id },
        _ => new VpnServerQuery { CategoryId = group.Id }
    };
}
