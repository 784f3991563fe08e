namespace LorbeRel.Core.Models.Analytics;

/// <summary>
/// Where a disconnect request came from, for analytics.
/// </summary>
public class DisconnectAnalyticsData
{
    public DisconnectOrigin Origin { get; set; }
}
