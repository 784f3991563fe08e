using LorbeRel.Core.Interfaces.InAppNotifications.Models;

namespace LorbeRel.Core.Models.InAppNotifications;

/// <summary>
/// The content of an in-app notification. Actions are the links its action button opens; a notification with
/// custom content drives its own button.
/// </summary>
public class AppNotification
{
    public string Title { get; init; }

    public string Body { get; init; }

    public string ActionText { get; init; }

    public string Icon { get; set; }

    public bool IsImageSvg { get; set; }

    public IReadOnlyList<string> Actions { get; init; } = [];

    public string CloseAction { get; init; }

    public ICustomInAppNotificationContent CustomContent { get; init; }
}
