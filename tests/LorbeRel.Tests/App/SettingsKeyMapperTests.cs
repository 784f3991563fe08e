/*
 * Feeds one flat dictionary of legacy keys to four mappers and checks that each mapper picks only
 * its own keys. The recent server moves under RecentServers:Recents, the banner flag under
 * Products, and the start flag under AppSettings. The Wi-Fi mapper yields nothing for
 * IsWifiSecIntroduced.
 */
using System.Collections.Generic;
using System.Linq;
using LorbeRel.Configuration.Settings.Migration;
using Xunit;

namespace LorbeRel.Tests.App;

public class SettingsKeyMapperTests
{
    [Fact]
    public void MapsLegacyKeysToTheNewSections()
    {
        var all = new Dictionary<string, string>
        {
            ["recentservers:0"] = "de1",
            ["DedicatedIpUpsellBannerClosed"] = "True",
            ["IsWifiSecIntroduced"] = "false",
            ["StartMinimized"] = "True",
        };

        // The lowercase legacy key recentservers:0 becomes RecentServers:Recents:0, keeping its
        // index and its value "de1".
        Assert.Equal(new[] { new KeyValuePair<string, string>("RecentServers:Recents:0", "de1") }, new RecentServersConfigKeyMapper().Map(all));
        Assert.Equal("Products:DedicatedIpUpsellBannerClosed", new AppDealsSettingsMapper().Map(all).Single().Key);
        Assert.Empty(new WifiSecConfigKeyMapper().Map(all));
        Assert.Equal("AppSettings:StartMinimized", new GeneralAppSettingsMapper().Map(all).Single().Key);
    }
}
