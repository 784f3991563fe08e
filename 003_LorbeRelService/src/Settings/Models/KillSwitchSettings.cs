/*
 * Immutable kill switch state: an enabled flag plus an application list that is copied once at
 * construction.
 */
using System.Collections.Generic;
using System.Linq;

namespace LorbeRel.Service.Settings.Models;

public class KillSwitchSettings
{
    public IReadOnlyList<AppInfo> Apps { get; } = new List<AppInfo>();

    public KillSwitchSettings(bool isEnabled)
    {
        IsEnabled = isEnabled;
    }

    public KillSwitchSettings(bool isEnabled, IEnumerable<AppInfo> apps) : this(isEnabled)
    {
        Apps = apps.ToList();
    }

    public bool IsEnabled { get; }

    /// <summary>
    /// One shared instance, disabled and with an empty list, is returned on every access.
    /// </summary>
    public static KillSwitchSettings Default { get; } = new KillSwitchSettings(false);
}
