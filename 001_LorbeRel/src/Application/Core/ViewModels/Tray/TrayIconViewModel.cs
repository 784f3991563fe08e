using BrareVan.LorbeRel.Notifications.Contracts.ToastNotifications;
using Caliburn.Micro;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Interfaces.NotificationCenter;
using LorbeRel.Core.Models.NotificationCenter.Contracts;
using LorbeRel.Core.Messages.Tray;
using LorbeRel.Core.Models.Tray;
using LorbeRel.Shared;

namespace LorbeRel.Application.Core.ViewModels.Tray;

/// <summary>
/// The tray icon's view model: shows its balloon notifications and opens the app from them. It is the app's own
/// notifications (ICustomNotificationManager) where Windows' toasts can't be shown.
/// </summary>
public class TrayIconViewModel : PropertyChangedBase, ICustomNotificationManager
{
    private readonly IEventFacade _eventFacade;

    public TrayIconViewModel(IEventFacade eventFacade)
    {
        _eventFacade = eventFacade;
    }

    public event EventHandler<TrayNotificationEventArgs>? TrayNotificationRequested;

    public event EventHandler? PopupCloseRequested;

    public void ShowNotification(Notification notification, int dispatcherPriority, InAppNotificationEventType? notificationType) =>
        Execute.OnUIThread(() => TrayNotificationRequested?.Invoke(this, new TrayNotificationEventArgs(new TrayNotification { Title = notification.Title, Content = notification.Content })));

    /// <summary>A balloon is gone once another shows: none stays to be listed.</summary>
    public IEnumerable<string> GetActiveNotificationIds(string groupId) => [];

    /// <summary>
    /// Brings the main window up and closes the balloon that was clicked.
    /// </summary>
    public void OpenApp()
    {
        PopupCloseRequested?.Invoke(this, EventArgs.Empty);
        _eventFacade.PublishOnUIThreadAsync(new ShowShell()).SafeIgnore();
    }
}
