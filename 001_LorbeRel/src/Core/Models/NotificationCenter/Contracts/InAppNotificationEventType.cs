/*
 * Categories of in-app notification events; Unknown is the default value.
 */
namespace LorbeRel.Core.Models.NotificationCenter.Contracts;

public enum InAppNotificationEventType
{
    Unknown,
    Connection,
    Account,
    Meshnet,
    ThreatProtection
}
