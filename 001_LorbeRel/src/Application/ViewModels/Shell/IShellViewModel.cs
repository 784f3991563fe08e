namespace LorbeRel.Application.ViewModels.Shell;

/// <summary>
/// What the rest of the app asks of the main window.
/// </summary>
public interface IShellViewModel
{
    /// <summary>
    /// A dialog shown over the main window dims it.
    /// </summary>
    bool ShowOverlayColor { get; }

    /// <summary>
    /// The main window is the one the user is working in.
    /// </summary>
    bool IsMainViewActive();
}
