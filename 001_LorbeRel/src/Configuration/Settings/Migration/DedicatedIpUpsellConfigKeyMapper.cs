/*
 * Moves two legacy upsell flags into the DedicatedIpUpsell store, copying each one only when it
 * parses as true.
 */
using BrareVan.Infrastructure.Settings.Sqlite.Migrations;
using System.Collections.Generic;

namespace LorbeRel.Configuration.Settings.Migration;

internal sealed class DedicatedIpUpsellConfigKeyMapper : IMigrationKeyMapper
{
    private const string LegacyBannerShownKey = "DedicatedIpUpsellBannerShown";
    private const string LegacyInAppNotificationShownKey = "DedicatedIpUpsellInAppNotificationShown";

    public IEnumerable<KeyValuePair<string, string>> Map(IDictionary<string, string> all)
    {
        // The two checks are independent, so the result holds zero, one or two pairs.
        if (all.TryGetValue(LegacyBannerShownKey, out var value) && bool.TryParse(value, out var isShown) && isShown)
        {
            yield return new KeyValuePair<string, string>("DedicatedIpUpsell:BannerShown", value);
        }

        // value is reused from the first check. TryGetValue overwrites it, so the banner value
        // never leaks into the notification pair.
        if (all.TryGetValue(LegacyInAppNotificationShownKey, out value) && bool.TryParse(value, out var isNotificationShown) && isNotificationShown)
        {
            yield return new KeyValuePair<string, string>("DedicatedIpUpsell:InAppNotificationShown", value);
        }
    }
}
