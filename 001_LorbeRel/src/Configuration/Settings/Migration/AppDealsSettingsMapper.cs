/*
 * Moves one legacy flag into the Products store: DedicatedIpUpsellBannerClosed becomes
 * Products:DedicatedIpUpsellBannerClosed, but only when it parses as true.
 */
using BrareVan.Infrastructure.Settings.Sqlite.Migrations;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace LorbeRel.Configuration.Settings.Migration;

[SuppressMessage("Performance", "CA1812:Avoid uninstantiated internal classes", Justification = "Instantiated by the key-mapper DI")]
internal sealed class AppDealsSettingsMapper : IMigrationKeyMapper
{
    public IEnumerable<KeyValuePair<string, string>> Map(IDictionary<string, string> all)
    {
        // A missing, false or unparsable value yields nothing. The original text is kept, so TRUE
        // is copied as TRUE.
        if (all.TryGetValue("DedicatedIpUpsellBannerClosed", out var value)
            && bool.TryParse(value, out var banner)
            && banner)
        {
            yield return new KeyValuePair<string, string>("Products:DedicatedIpUpsellBannerClosed", value);
        }
    }
}
