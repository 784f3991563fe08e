/*
 * Moves every legacy RecentServers entry under RecentServers:Recents, keeping the rest of each key
 * and its value.
 */
using BrareVan.Infrastructure.Settings.Sqlite.Migrations;
using System;
using System.Collections.Generic;

namespace LorbeRel.Configuration.Settings.Migration;

internal sealed class RecentServersConfigKeyMapper : IMigrationKeyMapper
{
    private const string LegacyKeyPrefix = "RecentServers:";

    public IEnumerable<KeyValuePair<string, string>> Map(IDictionary<string, string> all)
    {
        foreach (var pair in all)
        {
            // Matching ignores case, and the prefix length is cut off as is: recentservers:0:Id
            // becomes RecentServers:Recents:0:Id.
            if (pair.Key.StartsWith(LegacyKeyPrefix, StringComparison.OrdinalIgnoreCase))
            {
                yield return new KeyValuePair<string, string>(
                    $"RecentServers:Recents:{pair.Key[LegacyKeyPrefix.Length..]}",
                    pair.Value);
            }
        }
    }
}
