namespace LorbeRel.Core.Interfaces.Servers;

/// <summary>
/// The server list last fetched.
/// </summary>
public interface ICachedServers
{
    Task<IEnumerable<LorbeRel.Core.Models.Servers.ServerDescription>> Servers();
}
