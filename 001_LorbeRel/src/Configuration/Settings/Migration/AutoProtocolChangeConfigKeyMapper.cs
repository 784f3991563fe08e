/*
 * Copies the legacy auto-protocol-change shown flag to AutoProtocolChange:DialogShown, but only
 * when it parses as true.
 */
using BrareVan.Infrastructure.Settings.Sqlite.Migrations;
using System.Collections.Generic;

namespace LorbeRel.Configuration.Settings.Migration;

internal sealed class AutoProtocolChangeConfigKeyMapper : IMigrationKeyMapper
{
    private const string LegacyShownKey = "AutoProtocolChangeShown";

    public IEnumerable<KeyValuePair<string, string>> Map(IDictionary<string, string> all)
    {
        // A false, missing or malformed value yields no pair. The raw string is copied unchanged.
        if (all.TryGetValue(LegacyShownKey, out var value)
            && bool.TryParse(value, out var shown)
            && shown)
        {
            yield return new KeyValuePair<string, string>("AutoProtocolChange:DialogShown", value);
        }
    }
}
