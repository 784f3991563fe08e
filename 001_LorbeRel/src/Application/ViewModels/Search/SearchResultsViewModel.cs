using Caliburn.Micro;
using LorbeRel.Core.Interfaces.Servers;
using ListModels = LorbeRel.Application.ViewModels.Servers.ServerList.Models;
using ServerModels = LorbeRel.Core.Models.Servers;

namespace LorbeRel.Application.ViewModels.Search;

/// <summary>
/// The countries, cities and servers whose names hold the searched text, in that order.
/// </summary>
public class SearchResultsViewModel : Screen
{
    private readonly ICachedServers _cachedServers;
    private readonly IServerGroups _serverGroups;

    public SearchResultsViewModel(ICachedServers cachedServers, IServerGroups serverGroups)
    {
        _cachedServers = cachedServers;
        _serverGroups = serverGroups;
    }

    public BindableCollection<object> ServersList { get; } = new();

    public async Task Search(string? text)
    {
        if (string.IsNullOrWhiteSpace(text))
        {
            ServersList.Clear();
            return;
        }

        bool Matches(string? name) => name?.Contains(text.Trim(), StringComparison.OrdinalIgnoreCase) == true;
        var groups = (await _serverGroups.Groups()).Where(group => Matches(group.Name)).ToList();
        var servers = (await _cachedServers.Servers()).Where(server => Matches(server.ServerConnectRelatedInfo.Name));

        ServersList.Clear();
        ServersList.AddRange(groups.OfType<ServerModels.Country>().Select(country => new ListModels.Country(country.Id, country.Name))
            .Concat<object>(groups.OfType<ServerModels.City>().Select(city => new ListModels.City(city.Id, city.Name)))
            .Concat(servers.Select(server => new ListModels.Server(server.Id, server.ServerConnectRelatedInfo.Name))));
    }
}
