namespace LorbeRel.Core.Models.Application;

/// <summary>
/// A window was shown (or closed, with the overlay off) over the main window.
/// </summary>
public class WindowShownEventArgs : EventArgs
{
    public WindowShownEventArgs(bool shouldShowOverlay, Type viewModelType)
    {
        ShouldShowOverlay = shouldShowOverlay;
        ViewModelType = viewModelType;
    }

    public bool ShouldShowOverlay { get; }

    public Type ViewModelType { get; }
}
