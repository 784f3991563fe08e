/*
 * Searches groups and servers by name and turns a chosen result into a connection request. Search
 * fills ServersList with list records: countries, then cities, then servers. Connect maps such a
 * record back to connect parameters and publishes LegacyConnectionRequested; any other object is
 * ignored.
 */
using System.Windows.Input;
using Caliburn.Micro;
using LorbeRel.Application.Core.ViewModels.Common;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Interfaces.Servers;
using LorbeRel.Core.Messages.Notifications;
using LorbeRel.Core.Models;
using LorbeRel.Core.Models.UiStates;
using LorbeRel.Shared;
using ListModels = LorbeRel.Application.ViewModels.Servers.ServerList.Models;
using ServerModels = LorbeRel.Core.Models.Servers;

namespace LorbeRel.Application.ViewModels.Search;

/// <summary>
/// The countries, cities and servers whose names hold the searched text, in that order; choosing one connects to it.
/// </summary>
public class SearchResultsViewModel : Screen
{
    private readonly ICachedServers _cachedServers;
    private readonly IServerGroups _serverGroups;
    private readonly IEventFacade _eventFacade;

    public SearchResultsViewModel(ICachedServers cachedServers, IServerGroups serverGroups, IEventFacade eventFacade)
    {
        _cachedServers = cachedServers;
        _serverGroups = serverGroups;
        _eventFacade = eventFacade;
        // The command's parameter is the chosen list record; the connect task is started here and
        // not awaited.
        ConnectCommand = new RelayCommand(result => Connect(result).SafeIgnore());
    }

    /// <summary>
    /// Typed as object because it mixes Country, City and Server list records.
    /// </summary>
    public BindableCollection<object> ServersList { get; } = new();

    public ICommand ConnectCommand { get; }

    /// <summary>Connects to the chosen country, city or server, as the side panel does.</summary>
    public async Task Connect(object? result)
    {
        // Countries and cities connect by id through a query, while a server is looked up in the
        // cached servers by its id and passed as the direct server.
        var parameters = result switch
        {
            ListModels.Country country => new UiConnectParameters { ConnectionType = ConnectionType.Country, Query = new ServerModels.VpnServerQuery { CountryId = country.Id } },
            ListModels.City city => new UiConnectParameters { ConnectionType = ConnectionType.City, Query = new ServerModels.VpnServerQuery { CityId = city.Id } },
            ListModels.Server server => new UiConnectParameters
            {
                ConnectionType = ConnectionType.Server,
                DirectServerToConnect = (await _cachedServers.Servers()).FirstOrDefault(candidate => candidate.Id == server.Id)
            },
            _ => null
        };
        // An unrecognised result, such as null or some other type, gives null parameters, and
        // nothing is published.
        if (parameters != null)
        {
            await _eventFacade.PublishAsync(new LegacyConnectionRequested(parameters));
        }
    }

    public async Task Search(string? text)
    {
        // Empty or whitespace text clears the results without loading groups or servers.
        if (string.IsNullOrWhiteSpace(text))
        {
            ServersList.Clear();
            return;
        }

        // The text is trimmed and matched case-insensitively anywhere in the name; a null name
        // never matches. For example, " par " matches "Paris".
        bool Matches(string? name) => name?.Contains(text.Trim(), StringComparison.OrdinalIgnoreCase) == true;
        // Materialised because the groups are filtered twice below, once for countries and once
        // for cities.
        var groups = (await _serverGroups.Groups()).Where(group => Matches(group.Name)).ToList();
        var servers = (await _cachedServers.Servers()).Where(server => Matches(server.ServerConnectRelatedInfo.Name));

        // The old results are cleared only after both loads finish, so they stay visible while the
        // new ones load.
        ServersList.Clear();
        // Only groups that are ServerModels.Country or ServerModels.City, or derive from them,
        // become results; other matching group types are dropped.
        ServersList.AddRange(groups.OfType<ServerModels.Country>().Select(country => new ListModels.Country(country.Id, country.Name))
            .Concat<object>(groups.OfType<ServerModels.City>().Select(city => new ListModels.City(city.Id, city.Name)))
            .Concat(servers.Select(server => new ListModels.Server(server.Id, server.ServerConnectRelatedInfo.Name))));
    }
}
