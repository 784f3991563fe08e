namespace LorbeRel.Core.Interfaces.NotificationCenter;

/// <summary>
/// Tells whether Windows toasts can be shown on this system.
/// </summary>
public interface IDesktopNotificationHelper
{
    bool CanShowToastNotification { get; }
}
