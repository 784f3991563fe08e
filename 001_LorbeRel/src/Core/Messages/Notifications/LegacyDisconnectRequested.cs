/*
 * Disconnect request published as an event; it carries where the request came from, for analytics,
 * and cannot change once built.
 */
using LorbeRel.Core.Interfaces.Messaging;

namespace LorbeRel.Core.Messages.Notifications;

/// <summary>
/// Asks the connection flow to disconnect.
/// </summary>
public class LegacyDisconnectRequested : IEvent
{
    public LegacyDisconnectRequested(LorbeRel.Core.Models.Analytics.DisconnectAnalyticsData analyticsData)
    {
        AnalyticsData = analyticsData;
    }

    public LorbeRel.Core.Models.Analytics.DisconnectAnalyticsData AnalyticsData { get; }
}
