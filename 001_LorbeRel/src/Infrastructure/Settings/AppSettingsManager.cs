using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using LorbeRel.Core.Common;
using LorbeRel.Core.Interfaces.Settings;
using LorbeRel.Core.Models.Settings;

namespace LorbeRel.Infrastructure.Settings;

/// <summary>
/// Keeps the user's app settings in the "SettingsDto" section of a JSON file in the app data folder.
/// </summary>
public class AppSettingsManager : IAppSettingsManager
{
    private const string Section = "SettingsDto";
    private readonly object _lock = new();
    private readonly string _path;

    public AppSettingsManager()
        : this(Path.Combine(ApplicationPaths.LocalAppData, "settings.json"))
    {
    }

    internal AppSettingsManager(string path)
    {
        _path = path;
    }

    public SettingsDto Get()
    {
        lock (_lock)
        {
            return Read()[Section]?.Deserialize<SettingsDto>() ?? new SettingsDto();
        }
    }

    public void Save(Action<SettingsDto> change)
    {
        lock (_lock)
        {
            var file = Read();
            var settings = file[Section]?.Deserialize<SettingsDto>() ?? new SettingsDto();
            change(settings);
            file[Section] = JsonSerializer.SerializeToNode(settings);
            Directory.CreateDirectory(Path.GetDirectoryName(_path)!);
            File.WriteAllText(_path, file.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
        }
    }

    private JsonObject Read() => File.Exists(_path) ? JsonNode.Parse(File.ReadAllText(_path)) as JsonObject ?? new JsonObject() : new JsonObject();
}
