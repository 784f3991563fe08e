using LorbeRel.Core.Models.RecentsServers;

namespace LorbeRel.Application.ViewModels.Servers.ServerList.Search;

/// <summary>
/// The recently used servers, bound from the "RecentServers" settings store.
/// </summary>
public class RecentServersConfig
{
    public List<Recent> Recents { get; set; } = new();
}
