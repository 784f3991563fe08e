using System.IO;
using System.Text.Json;
using LorbeRel.Core.Common;
using LorbeRel.Core.Interfaces.Meshnet;
using LorbeRel.Core.Interfaces.Servers;
using LorbeRel.Core.Models.Servers;

namespace LorbeRel.Application.Services.Servers;

/// <summary>
/// The server list, countries, cities, speciality categories (plain groups) with their countries and meshnet exit nodes
/// last fetched, as kept in the app data folder
/// ("servers.json"); the list the app ships with is kept there when there is none yet.
/// </summary>
public class CachedServers : ICachedServers, IServerGroups, IExitNodesServers
{
    private const string ShippedList = "LorbeRel.servers.json";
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

    public Task<IEnumerable<ServerGroup>> Groups()
    {
        var cache = Read();
        return Task.FromResult(cache.Countries.Concat<ServerGroup>(cache.Cities).Concat(cache.Categories).Concat(cache.CategoryCountries));
    }

    Task<IEnumerable<ServerDescription>> IExitNodesServers.Servers() => Task.FromResult<IEnumerable<ServerDescription>>(Read().ExitNodes);

    private ServersCache Read()
    {
        if (!File.Exists(_path))
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_path)!);
            using var shipped = typeof(CachedServers).Assembly.GetManifestResourceStream(ShippedList)!;
            using var file = File.Create(_path);
            shipped.CopyTo(file);
        }

        return JsonSerializer.Deserialize<ServersCache>(File.ReadAllText(_path)) ?? new ServersCache();
    }

    private sealed class ServersCache
    {
        public List<ServerDescription> Servers { get; set; } = new();

        public List<Country> Countries { get; set; } = new();

        public List<City> Cities { get; set; } = new();

        public List<ServerGroup> Categories { get; set; } = new();

        public List<CategoryCountry> CategoryCountries { get; set; } = new();

        public List<ServerDescription> ExitNodes { get; set; } = new();
    }
}
