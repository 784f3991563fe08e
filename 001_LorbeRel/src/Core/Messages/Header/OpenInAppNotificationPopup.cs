using LorbeRel.Core.Interfaces.Messaging;

namespace LorbeRel.Core.Messages.Header;

/// <summary>
/// Asks the UI to open the in-app notifications popup.
/// </summary>
public class OpenInAppNotificationPopup : IUiEvent
{
}
