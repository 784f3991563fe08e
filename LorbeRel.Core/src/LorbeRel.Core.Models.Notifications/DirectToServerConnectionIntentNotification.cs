/*
 * Marker event with no data beyond the base SessionId and CreatedAt.
 */
namespace LorbeRel.Core.Models.Notifications
{
    public class DirectToServerConnectionIntentNotification : Event
    {
    }
}
