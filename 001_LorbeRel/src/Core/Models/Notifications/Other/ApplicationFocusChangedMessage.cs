using LorbeRel.Core.Interfaces.Messaging;

namespace LorbeRel.Core.Models.Notifications.Other;

/// <summary>
/// The app window got or lost the focus; ActiveItem is the screen active in it.
/// </summary>
public class ApplicationFocusChangedMessage : IUiEvent
{
    public ApplicationFocusChangedMessage(bool isFocused, object activeItem)
    {
        IsFocused = isFocused;
        ActiveItem = activeItem;
    }

    public bool IsFocused { get; }

    public object ActiveItem { get; }
}
