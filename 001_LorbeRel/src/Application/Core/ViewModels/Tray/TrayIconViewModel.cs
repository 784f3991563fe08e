using Caliburn.Micro;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Messages.Tray;
using LorbeRel.Core.Models.Tray;
using LorbeRel.Shared;

namespace LorbeRel.Application.Core.ViewModels.Tray;

/// <summary>
/// The tray icon's view model: shows its balloon notifications and opens the app from them.
/// </summary>
public class TrayIconViewModel : PropertyChangedBase
{
    private readonly IEventFacade _eventFacade;

    public TrayIconViewModel(IEventFacade eventFacade)
    {
        _eventFacade = eventFacade;
    }

    public event EventHandler<TrayNotificationEventArgs>? TrayNotificationRequested;

    public event EventHandler? PopupCloseRequested;

    /// <summary>
    /// Brings the main window up and closes the balloon that was clicked.
    /// </summary>
    public void OpenApp()
    {
        PopupCloseRequested?.Invoke(this, EventArgs.Empty);
        _eventFacade.PublishOnUIThreadAsync(new ShowShell()).SafeIgnore();
    }
}
