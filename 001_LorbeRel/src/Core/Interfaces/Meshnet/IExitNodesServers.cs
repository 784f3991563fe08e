namespace LorbeRel.Core.Interfaces.Meshnet;

/// <summary>
/// The meshnet devices that route traffic.
/// </summary>
public interface IExitNodesServers
{
    Task<IEnumerable<LorbeRel.Core.Models.Servers.ServerDescription>> Servers();
}
