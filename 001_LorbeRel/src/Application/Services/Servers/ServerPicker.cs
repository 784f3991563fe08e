/*
 * Each call scans the whole cached list. An id that isn't in it gives null, and when ids repeat
 * the first one listed wins.
 */
using LorbeRel.Core.Interfaces.Servers;
using LorbeRel.Core.Models.Servers;

namespace LorbeRel.Application.Services.Servers;

/// <summary>
/// Finds servers in the cached server list.
/// </summary>
public class ServerPicker : IServerPicker
{
    private readonly ICachedServers _cachedServers;

    public ServerPicker(ICachedServers cachedServers)
    {
        _cachedServers = cachedServers;
    }

    public async Task<ServerDescription?> GetServerById(int serverId) =>
        (await _cachedServers.Servers()).FirstOrDefault(s => s.Id == serverId);
}
