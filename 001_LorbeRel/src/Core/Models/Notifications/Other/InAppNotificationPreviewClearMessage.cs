using LorbeRel.Core.Interfaces.Messaging;
using LorbeRel.Core.Models.InAppNotifications;
using LorbeRel.Core.Models.Meshnet;

namespace LorbeRel.Core.Models.Notifications.Other;

/// <summary>
/// Clears the preview with the tag, or all previews for an empty tag.
/// </summary>
public class InAppNotificationPreviewClearMessage : IUiEvent
{
    public InAppNotificationPreviewClearMessage(string tag)
    {
        Tag = tag;
    }

    public string Tag { get; }
}
