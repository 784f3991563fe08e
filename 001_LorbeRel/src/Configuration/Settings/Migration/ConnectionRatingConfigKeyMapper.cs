/*
 * Carries the legacy connection-rating form timestamp over to ConnectionRating:FormShown.
 */
using BrareVan.Infrastructure.Settings.Sqlite.Migrations;
using System;
using System.Collections.Generic;

namespace LorbeRel.Configuration.Settings.Migration;

internal sealed class ConnectionRatingConfigKeyMapper : IMigrationKeyMapper
{
    private const string LegacyFormShownKey = "ConnectionRateFormShown";

    public IEnumerable<KeyValuePair<string, string>> Map(IDictionary<string, string> all)
    {
        // The parsed result is thrown away. Any text that DateTimeOffset.TryParse accepts under
        // the current culture is copied as it was, and anything else is dropped.
        if (all.TryGetValue(LegacyFormShownKey, out var value) && DateTimeOffset.TryParse(value, out _))
        {
            yield return new KeyValuePair<string, string>("ConnectionRating:FormShown", value);
        }
    }
}
