/*
 * Event arguments carrying one TrayNotification, set once at construction.
 */
namespace LorbeRel.Core.Models.Tray;

public class TrayNotificationEventArgs : EventArgs
{
    public TrayNotificationEventArgs(TrayNotification notification)
    {
        Notification = notification;
    }

    public TrayNotification Notification { get; }
}
