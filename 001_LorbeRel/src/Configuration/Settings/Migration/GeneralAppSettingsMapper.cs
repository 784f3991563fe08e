using BrareVan.Infrastructure.Settings.Sqlite.Migrations;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace LorbeRel.Configuration.Settings.Migration;

/// <summary>
/// Only instantiated by the key-mapper DI, so the unused-class warning is suppressed.
/// </summary>
[SuppressMessage("Performance", "CA1812:Avoid uninstantiated internal classes", Justification = "Instantiated by the key-mapper DI")]
internal sealed class GeneralAppSettingsMapper : IMigrationKeyMapper
{
    /// <summary>
    /// Moves the app's own preferences (AppSettings) from the legacy flat keys, keeping values that parse.
    /// </summary>
    public IEnumerable<KeyValuePair<string, string>> Map(IDictionary<string, string> all)
    {
        if (all.TryGetValue("StartMinimized", out var value) && bool.TryParse(value, out _))
        {
            yield return new KeyValuePair<string, string>("AppSettings:StartMinimized", value);
        }
    }
}
