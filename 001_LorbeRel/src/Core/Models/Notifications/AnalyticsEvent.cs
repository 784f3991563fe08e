/*
 * Analytics event for a UI interaction that holds an item type, an action and an origin string,
 * all set once in the constructor and read-only.
 */
using LorbeRel.Core.Interfaces.Messaging;

namespace LorbeRel.Core.Models.Notifications;

/// <summary>
/// A UI interaction reported to analytics.
/// </summary>
public class AnalyticsEvent : IEvent
{
    public AnalyticsEvent(LorbeRel.Core.Enums.UIAnalyticItemType itemType, string action, string origin)
    {
        ItemType = itemType;
        Action = action;
        Origin = origin;
    }

    public LorbeRel.Core.Enums.UIAnalyticItemType ItemType { get; }
    public string Action { get; }
    public string Origin { get; }
}
