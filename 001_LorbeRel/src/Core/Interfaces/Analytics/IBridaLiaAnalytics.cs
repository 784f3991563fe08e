namespace LorbeRel.Core.Interfaces.Analytics;

/// <summary>
/// Analytics of the app's launches.
/// </summary>
public interface IBridaLiaAnalytics
{
}
