using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using BrareVan.Infrastructure.Settings.Configuration;
using LorbeRel.Core.Common;
using LorbeRel.Core.Interfaces.Settings;
using LorbeRel.Core.Models.Settings;

namespace LorbeRel.Infrastructure.Settings;

/// <summary>
/// Keeps the user's app settings in the "SettingsDto" section of a JSON file in the app data folder, the one store of
/// launch minimised: until the file holds settings, they start from what the legacy migration moved into the "local"
/// settings store (GeneralAppSettingsMapper's "AppSettings:StartMinimized"), which the first save then keeps in the file.
/// </summary>
public class AppSettingsManager : IAppSettingsManager
{
    private const string Section = "SettingsDto";
    private readonly object _lock = new();
    private readonly string _path;
    private readonly UserSettingsStore? _local;

    public AppSettingsManager(IEnumerable<UserSettingsStore> stores)
        : this(Path.Combine(ApplicationPaths.LocalAppData, "settings.json"), stores)
    {
    }

    internal AppSettingsManager(string path, IEnumerable<UserSettingsStore>? stores = null)
    {
        _path = path;
        _local = stores?.LastOrDefault(store => store.Key == (SettingsKey)"local");
    }

    public SettingsDto Get()
    {
        lock (_lock)
        {
            return Read()[Section]?.Deserialize<SettingsDto>() ?? Migrated();
        }
    }

    public void Save(Action<SettingsDto> change)
    {
        lock (_lock)
        {
            var file = Read();
            var settings = file[Section]?.Deserialize<SettingsDto>() ?? Migrated();
            change(settings);
            file[Section] = JsonSerializer.SerializeToNode(settings);
            Directory.CreateDirectory(Path.GetDirectoryName(_path)!);
            File.WriteAllText(_path, file.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
        }
    }

    private SettingsDto Migrated() =>
        new() { StartMinimized = _local?.Read().TryGetValue("AppSettings:StartMinimized", out var value) == true && bool.Parse(value) };

    private JsonObject Read() => File.Exists(_path) ? JsonNode.Parse(File.ReadAllText(_path)) as JsonObject ?? new JsonObject() : new JsonObject();
}
