/*
 * Lists the in-app notifications in a main screen tab and acts on them. Each activation reloads
 * the list from the notification service. Closing a notification removes it from the service as
 * well as from the list, so it does not come back on the next reload.
 */
using System.Windows.Controls;
using BrareVan.Communication.InProcess;
using Caliburn.Micro;
using CommunityToolkit.Mvvm.Input;
using LorbeRel.Application.ViewModels.InAppNotifications.Models;
using LorbeRel.Core.Interfaces.InAppNotifications;
using LorbeRel.Core.Messages.FileSharing;
using LorbeRel.Core.Messages.Header;
using LorbeRel.Core.Models.InAppNotifications;
using LorbeRel.Core.Models.Meshnet;
using LorbeRel.Application.Core.ViewModels.Shell;

namespace LorbeRel.Application.ViewModels.Notifications;

/// <summary>
/// The notifications tab: the app's in-app notifications, newest first, read again each time it opens. A request to
/// open the notifications shows this tab. A notification's action accepts or reviews its file transfer, or opens its
/// links; closing one drops it from the kept notifications.
/// </summary>
public class NotificationPanelViewModel : Screen, IMainScreenTab, IUiEventHandler<OpenInAppNotificationPopup>
{
    private readonly IInAppNotificationService _notificationService;
    private readonly IEventFacade _eventFacade;
    /// <summary>
    /// Two event facades: _eventFacade, from the in-process library, drives the interactive
    /// notification actions, and _events, the app's Core facade, carries the file transfer
    /// messages.
    /// </summary>
    private readonly LorbeRel.Core.Interfaces.IEventFacade _events;

    public NotificationPanelViewModel(IInAppNotificationService notificationService, IEventFacade eventFacade, LorbeRel.Core.Interfaces.IEventFacade events)
    {
        _notificationService = notificationService;
        _eventFacade = eventFacade;
        _events = events;
        // Both commands take the notification as their parameter and forward it to RunAction or
        // Close.
        ActionCommand = new AsyncRelayCommand<InAppNotificationData>(RunAction);
        CloseCommand = new RelayCommand<InAppNotificationData>(Close);
    }

    public bool Available => true;

    public Dock Docking => Dock.Bottom;

    public BindableCollection<InAppNotificationData> NotificationsList { get; } = new();

    public IAsyncRelayCommand<InAppNotificationData> ActionCommand { get; }

    public IRelayCommand<InAppNotificationData> CloseCommand { get; }

    /// <summary>
    /// The tab can only show itself through a conducting parent; without one the request does
    /// nothing.
    /// </summary>
    public Task Handle(OpenInAppNotificationPopup notification, CancellationToken cancellationToken) =>
        Parent is IConductor mainScreen ? mainScreen.ActivateItemAsync(this, cancellationToken) : Task.CompletedTask;

    /// <summary>
    /// Arm order matters: the incoming transfer case must come before the plain
    /// DalroFenNotification arm, which catches every other transfer notification and opens the
    /// transfer history instead; anything else runs its interactive click action.
    /// </summary>
    public Task RunAction(InAppNotificationData notification) => notification switch
    {
        DalroFenNotification { IsIncomingTransfer: true } transfer => new DalroFenInAppNotificationPending(_events, transfer).AcceptOrReviewTransfer(false),
        DalroFenNotification => _events.PublishAsync(new DalroFenShowFileTransferHistory()),
        _ => new InteractiveInAppNotification(_eventFacade, notification).ExecuteNotificationAction(InAppInteractiveNotificationClickedSource.Click)
    };

    public void Close(InAppNotificationData notification)
    {
        // The close action runs before the removals and receives the notification while it is
        // still in the list.
        new InteractiveInAppNotification(_eventFacade, notification).ExecuteNotificationCloseAction();
        // Removing it from the service, not just from the list, is what keeps it gone after the
        // next OnActivateAsync reload.
        _notificationService.Remove(notification.MessageId);
        NotificationsList.Remove(notification);
    }

    protected override Task OnActivateAsync(CancellationToken cancellationToken)
    {
        NotificationsList.Clear();
        // Sorted by Created, descending, so the newest notification comes first.
        NotificationsList.AddRange(_notificationService.GetNotifications().OrderByDescending(n => n.Created));
        return base.OnActivateAsync(cancellationToken);
    }
}
