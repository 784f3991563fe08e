namespace LorbeRel.Core.Interfaces.Servers;

/// <summary>
/// Finds servers.
/// </summary>
public interface IServerPicker
{
    Task<LorbeRel.Core.Models.Servers.ServerDescription?> GetServerById(int serverId);
}
