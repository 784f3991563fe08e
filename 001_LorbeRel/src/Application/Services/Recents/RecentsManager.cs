using LorbeRel.Application.ViewModels.Servers.ServerList.Search;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Interfaces.RecentsServers;
using LorbeRel.Core.Messages.RecentsServers;
using LorbeRel.Core.Models.RecentsServers;
using Microsoft.Extensions.Options;

namespace LorbeRel.Application.Services.Recents;

/// <summary>
/// The recently used connection targets, as the "RecentServers" settings store keeps them; each change to the store is
/// published as RecentsUpdated.
/// </summary>
public class RecentsManager : IRecentsManager
{
    private readonly IOptionsMonitor<RecentServersConfig> _config;

    public RecentsManager(IOptionsMonitor<RecentServersConfig> config, IEventFacade eventFacade)
    {
        _config = config;
        _config.OnChange(changed => eventFacade.PublishAndForget(new RecentsUpdated(changed.Recents)));
    }

    public Task<IEnumerable<Recent>> GetRecents() => Task.FromResult<IEnumerable<Recent>>(_config.CurrentValue.Recents);
}
