using LorbeRel.Application.ViewModels.Servers.ServerList.Models;
using LorbeRel.Application.ViewModels.Servers.ServerList.Models.Speciality;

namespace LorbeRel.Application.ViewModels.Servers.ServerList;

/// <summary>
/// Gives a server list entry the state of the current connection when that connection goes to it (its server, city or
/// country), else Idle.
/// </summary>
public static class CurrentServerConnectionStateResolver
{
    public static ServerVpnState Resolve(CurrentServerConnectionInfo? info, object? item)
    {
        if (info == null)
        {
            return ServerVpnState.Idle;
        }

        var isCurrent = item switch
        {
            Server server => server.Id == info.ServerId,
            City city => city.Id == info.CityId,
            Country country => country.Id == info.CountryId,
            SpecialityServer speciality => speciality.Server.Id == info.ServerId,
            SpecialityCity speciality => speciality.City.Id == info.CityId,
            SpecialityCountry speciality => speciality.Country.Id == info.CountryId,
            _ => false
        };

        return isCurrent ? info.State : ServerVpnState.Idle;
    }
}
