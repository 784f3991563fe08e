/*
 * Immutable internet kill switch state with a whitelist of applications, where any change produces
 * a new instance.
 */
using System.Collections.Generic;
using System.Linq;
using LorbeRel.Shared;

namespace LorbeRel.Service.Settings.Models;

public class InternetKillSwitchSettings
{
    public IReadOnlyList<AppInfo> WhitelistApps { get; } = new List<AppInfo>();

    public InternetKillSwitchSettings(bool isEnabled)
    {
        IsEnabled = isEnabled;
    }

    public InternetKillSwitchSettings(bool isEnabled, IEnumerable<AppInfo> whitelistApps) : this(isEnabled)
    {
        // Replaces the initializer's empty list with a copy. A null whitelistApps makes ToList
        // throw ArgumentNullException.
        WhitelistApps = whitelistApps.ToList();
    }
        
    public bool IsEnabled { get; }

    public InternetKillSwitchSettings AddWhiteListedApp(AppInfo app)
    {
        // Returns a new object with the same IsEnabled and this list plus app. This instance is
        // not reassigned.
        return new InternetKillSwitchSettings(IsEnabled, WhitelistApps.ConcatItem(app));
    }
        
    public static InternetKillSwitchSettings Default { get; } = new InternetKillSwitchSettings(false);
}
