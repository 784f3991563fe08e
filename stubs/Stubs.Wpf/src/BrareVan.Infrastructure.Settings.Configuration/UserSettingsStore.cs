// Stands in for the maker's settings library (BrareVan.Infrastructure.Settings: a user settings store, SQLite in the original):
// here one plain JSON file per store holding flat "Section:Key" values and the ids of the migrations already run.
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text.Json;
using System.Threading;
using Microsoft.Extensions.Primitives;
using BrareVan.Infrastructure.Settings.Sqlite.Migrations;

namespace BrareVan.Infrastructure.Settings.Configuration;

public sealed class UserSettingsStore
{
    private readonly object _lock = new();
    private CancellationTokenSource _changed = new();

    public UserSettingsStore(SettingsKey key, string databaseFile)
    {
        Key = key;
        FilePath = Path.Combine(Path.GetDirectoryName(databaseFile) ?? string.Empty,
            $"{Path.GetFileNameWithoutExtension(databaseFile)}.{key.Value}.json");
    }

    public SettingsKey Key { get; }

    public string FilePath { get; }

    public List<SettingsMigration> Migrations { get; } = new();

    /// <summary>
    /// Runs the migrations not yet recorded in the file, then returns every value of the store.
    /// </summary>
    public IReadOnlyDictionary<string, string> Read()
    {
        lock (_lock)
        {
            var file = Load();
            var pending = Migrations.Where(m => !file.Migrations.Contains(m.Id)).ToList();
            foreach (var migration in pending)
            {
                foreach (var pair in migration.Run())
                {
                    file.Values.TryAdd(pair.Key, pair.Value);
                }
                file.Migrations.Add(migration.Id);
            }
            if (pending.Count > 0)
            {
                Save(file);
            }
            return new Dictionary<string, string>(file.Values, StringComparer.OrdinalIgnoreCase);
        }
    }

    public void Write(string key, string value)
    {
        lock (_lock)
        {
            Read();
            var file = Load();
            file.Values[key] = value;
            Save(file);
        }

        Interlocked.Exchange(ref _changed, new CancellationTokenSource()).Cancel();
    }

    /// <summary>
    /// Replaces every value under <paramref name="section"/> with those of <paramref name="value"/>, flat as the store keeps them.
    /// </summary>
    public void WriteSection(string section, object value)
    {
        lock (_lock)
        {
            Read();
            var file = Load();
            foreach (var key in file.Values.Keys.Where(key => key.StartsWith(section + ":", StringComparison.OrdinalIgnoreCase)).ToList())
            {
                file.Values.Remove(key);
            }
            SettingsMigration.Flatten(JsonSerializer.SerializeToNode(value), section, file.Values);
            Save(file);
        }

        Interlocked.Exchange(ref _changed, new CancellationTokenSource()).Cancel();
    }

    /// <summary>
    /// A token that fires at the next write, so options bound to the store are read again.
    /// </summary>
    public IChangeToken GetChangeToken() => new CancellationChangeToken(_changed.Token);

    private StoreFile Load() => File.Exists(FilePath)
        ? JsonSerializer.Deserialize<StoreFile>(File.ReadAllText(FilePath)) ?? new StoreFile()
        : new StoreFile();

    private void Save(StoreFile file)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(FilePath)!);
        File.WriteAllText(FilePath, JsonSerializer.Serialize(file));
    }

    private sealed class StoreFile
    {
        public List<Guid> Migrations { get; set; } = new();

        public Dictionary<string, string> Values { get; set; } = new(StringComparer.OrdinalIgnoreCase);
    }
}
