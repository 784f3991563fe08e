using LorbeRel.Application.ViewModels.Servers.ServerList;

namespace LorbeRel.Application.ViewModels.Servers.ServerList.Models;

/// <summary>
/// Where the current connection goes (server, its city and country) and its state.
/// </summary>
public record CurrentServerConnectionInfo(ServerVpnState State, int ServerId, int CityId, int CountryId);
