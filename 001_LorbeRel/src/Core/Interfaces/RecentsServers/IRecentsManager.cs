namespace LorbeRel.Core.Interfaces.RecentsServers;

/// <summary>
/// Keeps the recently used connection targets.
/// </summary>
public interface IRecentsManager
{
    Task<LorbeRel.Core.Models.RecentsServers.Recent[]> GetRecents();
}
