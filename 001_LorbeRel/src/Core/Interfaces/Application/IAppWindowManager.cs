using LorbeRel.Core.Models.Application;

namespace LorbeRel.Core.Interfaces.Application;

/// <summary>
/// Shows the app's windows and dialogs over the main window.
/// </summary>
public interface IAppWindowManager
{
    event EventHandler<WindowShownEventArgs>? WindowShown;

    /// <summary>
    /// Completes when the shown window closes.
    /// </summary>
    Task ShowAsync<TViewModel>(TViewModel viewModel, bool shouldShowOverlay = true);

    Task<bool?> ShowDialogAsync<TViewModel>(TViewModel viewModel);
}
