namespace LorbeRel.Core.Interfaces.InAppNotifications.Models;

/// <summary>
/// Content of a notification that handles its own action, close and ignore.
/// </summary>
public interface ICustomInAppNotificationContent
{
    event EventHandler<bool> ActionEnabledChanged;

    bool ActionEnabled { get; }

    void OnShow();

    void OnActionClick();

    void OnCloseClick();

    void OnIgnore();
}
