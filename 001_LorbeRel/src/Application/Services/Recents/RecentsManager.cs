using BrareVan.Infrastructure.Settings.Configuration;
using LorbeRel.Application.ViewModels.Servers.ServerList.Search;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Interfaces.RecentsServers;
using LorbeRel.Core.Interfaces.Servers;
using LorbeRel.Core.Models;
using LorbeRel.Core.Messages.RecentsServers;
using LorbeRel.Core.Models.RecentsServers;
using LorbeRel.Core.Models.Servers;
using LorbeRel.Core.Models.UiStates;
using Microsoft.Extensions.Options;

namespace LorbeRel.Application.Services.Recents;

/// <summary>
/// The recently used connection targets, as the "RecentServers" settings store keeps them. The connection asked for last
/// becomes the first recent once it reaches Connected: the country or city it asked for, else the server it took. Each
/// change to the store is published as RecentsUpdated.
/// </summary>
public class RecentsManager : IRecentsManager
{
    private readonly IOptionsMonitor<RecentServersConfig> _config;
    private readonly UserSettingsStore? _store;
    private readonly IServerGroups _serverGroups;
    private (UiConnectParameters Parameters, ServerDescription Server)? _requested;

    public RecentsManager(IOptionsMonitor<RecentServersConfig> config, IEnumerable<UserSettingsStore> stores, IServerGroups serverGroups, IEventFacade eventFacade)
    {
        _config = config;
        _store = stores.LastOrDefault(store => store.Key == (SettingsKey)"RecentServers");
        _serverGroups = serverGroups;
        _config.OnChange(changed => eventFacade.PublishAndForget(new RecentsUpdated(changed.Recents.ToArray())));
    }

    public Task<Recent[]> GetRecents() => Task.FromResult(_config.CurrentValue.Recents.ToArray());

    /// <summary>The connection asked for, to the server the request took.</summary>
    public void Requested(UiConnectParameters parameters, ServerDescription server) => _requested = (parameters, server);

    /// <summary>
    /// The one place the recents change: the connection asked for last goes first (once), and the store keeps the list.
    /// </summary>
    public async Task Connected()
    {
        if (_requested is not { } requested)
        {
            return;
        }

        var query = requested.Parameters.Query;
        var groups = (await _serverGroups.Groups()).ToList();
        ServerGroup? group = query?.CityId != null ? groups.OfType<City>().FirstOrDefault(city => city.Id == query.CityId)
            : query?.CountryId != null ? groups.OfType<Country>().FirstOrDefault(country => country.Id == query.CountryId)
            : null;
        var recent = group == null
            ? new Recent
            {
                Name = requested.Server.ServerConnectRelatedInfo.Name,
                Type = RecentType.Server,
                UiConnectParameters = new UiConnectParameters { ConnectionType = ConnectionType.Server, DirectServerToConnect = requested.Server }
            }
            : new Recent { Name = group.Name, Type = group is City ? RecentType.City : RecentType.Country, UiConnectParameters = requested.Parameters };

        var config = _config.CurrentValue;
        lock (config)
        {
            config.Recents.RemoveAll(kept => kept.Name == recent.Name && kept.Type == recent.Type);
            config.Recents.Insert(0, recent);
            _store?.WriteSection("RecentServers", config);
        }
    }
}
