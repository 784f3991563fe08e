/*
 * Immutable split tunneling state: an enabled flag, a mode and an application list copied at
 * construction. Default is disabled, in Exception mode, with no apps.
 */
using System.Collections.Generic;
using System.Linq;
using LorbeRel.Core.SplitTunneling;

namespace LorbeRel.Service.Settings.Models;

public class SplitTunnelingSettings
{
    public IReadOnlyList<AppInfo> Apps { get; } = new List<AppInfo>();

    public SplitTunnelingSettings(bool splitTunnelingEnabled, ServiceSplitTunnelingMode serviceSplitTunnelingMode)
    {
        SplitTunnelingEnabled = splitTunnelingEnabled;
        ServiceSplitTunnelingMode = serviceSplitTunnelingMode;
    }

    public SplitTunnelingSettings(bool splitTunnelingEnabled, ServiceSplitTunnelingMode serviceSplitTunnelingMode, IEnumerable<AppInfo> apps) : this(splitTunnelingEnabled, serviceSplitTunnelingMode)
    {
        // Overwrites the empty initializer list with a copy of apps, so later additions to the
        // caller's collection do not show here. A null apps throws ArgumentNullException.
        Apps = apps.ToList();
    }
        
    public bool SplitTunnelingEnabled { get; }
        
    public ServiceSplitTunnelingMode ServiceSplitTunnelingMode { get; }

    public static SplitTunnelingSettings Default { get; } = new SplitTunnelingSettings(false, ServiceSplitTunnelingMode.Exception);
}
