// Stands in for the maker's settings library (BrareVan.Infrastructure.Settings.Sqlite.Migrations): one migration of legacy JSON settings
// into a store, built by AddMigration/FromJson/FromSection/AddKeyMapper.
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text.Json.Nodes;

namespace BrareVan.Infrastructure.Settings.Sqlite.Migrations;

public sealed class SettingsMigration
{
    public SettingsMigration(Guid id)
    {
        Id = id;
    }

    public Guid Id { get; }

    public List<string> JsonFiles { get; } = new();

    public string? Section { get; set; }

    public List<IMigrationKeyMapper> KeyMappers { get; } = new();

    public SettingsMigration FromJson(string path)
    {
        JsonFiles.Add(path);
        return this;
    }

    /// <summary>
    /// Takes the newest of the files named like <paramref name="path"/> (the same name with any extra suffix) in its folder.
    /// </summary>
    public SettingsMigration FromLatestJsonFile(string path)
    {
        var folder = Path.GetDirectoryName(path) ?? string.Empty;
        var latest = Directory.Exists(folder)
            ? Directory.GetFiles(folder, Path.GetFileNameWithoutExtension(path) + "*" + Path.GetExtension(path))
                .OrderByDescending(File.GetLastWriteTimeUtc).FirstOrDefault()
            : null;
        JsonFiles.Add(latest ?? path);
        return this;
    }

    public SettingsMigration FromSection(string section)
    {
        Section = section;
        return this;
    }

    public SettingsMigration AddKeyMapper<TMapper>()
        where TMapper : IMigrationKeyMapper, new()
    {
        KeyMappers.Add(new TMapper());
        return this;
    }

    /// <summary>
    /// Reads the legacy values flat ("A:B" for nested ones) and returns what the key mappers make of them.
    /// </summary>
    public IEnumerable<KeyValuePair<string, string>> Run()
    {
        var all = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        foreach (var file in JsonFiles.Where(File.Exists))
        {
            var node = JsonNode.Parse(File.ReadAllText(file));
            if (Section is not null)
            {
                node = node?[Section];
            }
            Flatten(node, null, all);
        }
        return KeyMappers.SelectMany(m => m.Map(all)).ToList();
    }

    internal static void Flatten(JsonNode? node, string? prefix, IDictionary<string, string> into)
    {
        switch (node)
        {
            case JsonObject obj:
                foreach (var pair in obj)
                {
                    Flatten(pair.Value, prefix is null ? pair.Key : $"{prefix}:{pair.Key}", into);
                }
                break;
            case JsonArray array:
                for (var i = 0; i < array.Count; i++)
                {
                    Flatten(array[i], prefix is null ? $"{i}" : $"{prefix}:{i}", into);
                }
                break;
            case JsonValue value when prefix is not null:
                into[prefix] = value.ToString();
                break;
        }
    }
}
