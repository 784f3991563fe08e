/*
 * Copies the legacy IsWifiSecIntroduced flag to WifiSec:IsWifiSecIntroduced when it parses as
 * true.
 */
using BrareVan.Infrastructure.Settings.Sqlite.Migrations;
using System.Collections.Generic;

namespace LorbeRel.Configuration.Settings.Migration;

internal sealed class WifiSecConfigKeyMapper : IMigrationKeyMapper
{
    private const string LegacyIntroducedKey = "IsWifiSecIntroduced";

    public IEnumerable<KeyValuePair<string, string>> Map(IDictionary<string, string> all)
    {
        // False, missing or unparsable values produce no pair. The original string is copied
        // without normalising its case.
        if (all.TryGetValue(LegacyIntroducedKey, out var value)
            && bool.TryParse(value, out var introduced)
            && introduced)
        {
            yield return new KeyValuePair<string, string>("WifiSec:IsWifiSecIntroduced", value);
        }
    }
}
