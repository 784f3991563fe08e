namespace LorbeRel.Core.Models.DarkWebMonitor;

/// <summary>
/// A leak of a monitored email found on the dark web.
/// </summary>
public class DarkWebMonitorBreach
{
    public string Description { get; init; }
}
