using System.IO;
using System.Text.Json;
using LorbeRel.Core.Common;
using LorbeRel.Core.Interfaces.Meshnet;
using LorbeRel.Core.Interfaces.Servers;
using LorbeRel.Core.Models.Servers;

namespace LorbeRel.Application.Services.Servers;

/// <summary>
/// The server list, groups and meshnet exit nodes last fetched, as kept in the app data folder ("servers.json"); empty until a list was kept.
/// </summary>
public class CachedServers : ICachedServers, IServerGroups, IExitNodesServers
{
    private readonly string _path;

    public CachedServers()
        : this(Path.Combine(ApplicationPaths.LocalAppData, "servers.json"))
    {
    }

    internal CachedServers(string path)
    {
        _path = path;
    }

    public Task<IEnumerable<ServerDescription>> Servers() => Task.FromResult<IEnumerable<ServerDescription>>(Read().Servers);

    public Task<IEnumerable<ServerGroup>> Groups() => Task.FromResult<IEnumerable<ServerGroup>>(Read().Groups);

    Task<IEnumerable<ServerDescription>> IExitNodesServers.Servers() => Task.FromResult<IEnumerable<ServerDescription>>(Read().ExitNodes);

    private ServersCache Read() => File.Exists(_path)
        ? JsonSerializer.Deserialize<ServersCache>(File.ReadAllText(_path)) ?? new ServersCache()
        : new ServersCache();

    private sealed class ServersCache
    {
        public List<ServerDescription> Servers { get; set; } = new();

        public List<ServerGroup> Groups { get; set; } = new();

        public List<ServerDescription> ExitNodes { get; set; } = new();
    }
}
