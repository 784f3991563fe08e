namespace LorbeRel.Core.Models.Analytics;

/// <summary>
/// Where a connect request came from, for analytics.
/// </summary>
public class ConnectAnalyticsData
{
    public ConnectOrigin Origin { get; set; }
}
