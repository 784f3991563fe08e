/*
 * Keeps the user's SettingsDto as the "SettingsDto" node of settings.json in the local app data
 * folder, leaving the file's other nodes untouched. StartMinimized skips the file: reads overlay
 * it from the "local" store, and Save writes it there only when the change flips it. Get and Save
 * share one lock, so Save's read, change and write run as one step on this instance.
 */
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using BrareVan.Infrastructure.Settings.Configuration;
using LorbeRel.Core.Common;
using LorbeRel.Core.Interfaces.Settings;
using LorbeRel.Core.Models.Settings;

namespace LorbeRel.Infrastructure.Settings;

/// <summary>
/// Keeps the user's app settings in the "SettingsDto" section of a JSON file in the app data folder; launch minimised
/// stays in the "local" settings store ("AppSettings:StartMinimized"), where the legacy migration moves it and the
/// start reads it (AppSettings).
/// </summary>
public class AppSettingsManager : IAppSettingsManager
{
    private const string Section = "SettingsDto";
    private const string StartMinimized = "AppSettings:StartMinimized";
    private readonly object _lock = new();
    private readonly string _path;
    private readonly UserSettingsStore _local;

    public AppSettingsManager(IEnumerable<UserSettingsStore> stores)
    {
        _path = Path.Combine(ApplicationPaths.LocalAppData, "settings.json");
        // The last store keyed "local" wins; if there is none, Last throws.
        _local = stores.Last(store => store.Key == (SettingsKey)"local");
    }

    public SettingsDto Get()
    {
        lock (_lock)
        {
            return Read(Read());
        }
    }

    public void Save(Action<SettingsDto> change)
    {
        lock (_lock)
        {
            var file = Read();
            var settings = Read(file);
            var startMinimized = settings.StartMinimized;
            // If change throws, neither the store nor the file is written.
            change(settings);
            if (settings.StartMinimized != startMinimized)
            {
                _local.Write(StartMinimized, settings.StartMinimized.ToString());
            }

            file[Section] = JsonSerializer.SerializeToNode(settings);
            Directory.CreateDirectory(Path.GetDirectoryName(_path)!);
            File.WriteAllText(_path, file.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
        }
    }

    private SettingsDto Read(JsonObject file)
    {
        var settings = file[Section]?.Deserialize<SettingsDto>() ?? new SettingsDto();
        // A missing key reads as false; a value bool.Parse rejects throws.
        settings.StartMinimized = _local.Read().TryGetValue(StartMinimized, out var value) && bool.Parse(value);
        return settings;
    }

    /// <summary>
    /// A missing file, JSON null or a non-object root gives an empty object; malformed JSON throws.
    /// </summary>
    private JsonObject Read() => File.Exists(_path) ? JsonNode.Parse(File.ReadAllText(_path)) as JsonObject ?? new JsonObject() : new JsonObject();
}
