/*
 * Produces the full set of Meshnet settings from the legacy keys. Every boolean in the table is
 * always written; the downloads location is written only when present. Pair prefixes all output
 * keys with Meshnet:.
 */
using BrareVan.Infrastructure.Settings.Sqlite.Migrations;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace LorbeRel.Configuration.Settings.Migration;

[SuppressMessage("Performance", "CA1812:Avoid uninstantiated internal classes", Justification = "Instantiated by the key-mapper DI")]
internal sealed class MeshnetUserConfigKeyMapper : IMigrationKeyMapper
{
    private const string LegacyDownloadsLocationKey = "CurrentMeshnetDownloadsLocation";

    /// <summary>
    /// Each entry maps an old key to a new one, with the fallback used when the old value is
    /// missing or not a bool. Array order is output order.
    /// </summary>
    private static readonly (string Old, string New, bool Default)[] _boolKeys =
    {
        ("IsMeshnetEnabled", "Enabled", false),
        ("IsMeshnetLearnMoreExpanded", "Ui:LearnMoreExpanded", true),
        ("IsMeshnetWindowsContextMenuEnabled", "FileSharing:WindowsContextMenuEnabled", true),
        ("IsMeshnetWindowsMultiUserTurnOffEnabled", "MultiUser:TurnOffEnabled", true),
        ("MeshnetTrafficRoutingDisclaimerShown", "TrafficRouting:DisclaimerShown", false),
        ("FileSharingDownloadsLocationBannerShown", "FileSharing:LocationBannerShown", false),
    };

    public IEnumerable<KeyValuePair<string, string>> Map(IDictionary<string, string> all)
    {
        foreach (var (oldKey, newKey, defaultValue) in _boolKeys)
        {
            // The bool is written back through ToString, so a legacy "true" becomes "True". An
            // empty input still yields all six pairs, e.g. Meshnet:Enabled False and
            // Meshnet:Ui:LearnMoreExpanded True.
            var value = all.TryGetValue(oldKey, out var raw) && bool.TryParse(raw, out var parsed)
                ? parsed
                : defaultValue;
            yield return Pair(newKey, value.ToString());
        }

        // Null or empty paths are skipped rather than written as blank values.
        if (all.TryGetValue(LegacyDownloadsLocationKey, out var path) && !string.IsNullOrEmpty(path))
        {
            yield return Pair("FileSharing:DownloadsLocation", path);
        }
    }

    private static KeyValuePair<string, string> Pair(string key, string value) =>
        new($"Meshnet:{key}", value);
}
