/*
 * Ignores the legacy values entirely and always yields one pair that turns ShowConnectionDetails
 * on, even for an empty input.
 */
using BrareVan.Infrastructure.Settings.Sqlite.Migrations;
using System.Collections.Generic;

namespace LorbeRel.Configuration.Settings.Migration;

internal sealed class ShowConnectionDetailsConfigKeyMapper : IMigrationKeyMapper
{
    public IEnumerable<KeyValuePair<string, string>> Map(IDictionary<string, string> all)
    {
        yield return new KeyValuePair<string, string>("ConnectionDetails:ShowConnectionDetails", "True");
    }
}
