namespace LorbeRel.Core.Interfaces.Servers;

/// <summary>
/// The server groups (countries, cities, categories).
/// </summary>
public interface IServerGroups
{
    Task<IEnumerable<LorbeRel.Core.Models.Servers.ServerGroup>> Groups();
}
