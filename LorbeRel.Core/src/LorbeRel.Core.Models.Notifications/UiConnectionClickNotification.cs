namespace LorbeRel.Core.Models.Notifications
{
    public class UiConnectionClickNotification : Event
    {
    }
}
