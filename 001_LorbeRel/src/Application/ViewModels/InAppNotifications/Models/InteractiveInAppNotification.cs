using BrareVan.Communication.InProcess;
using LorbeRel.Core.Messages.Shell;
using LorbeRel.Core.Models.InAppNotifications;
using LorbeRel.Core.Models.Notifications.InAppNotifications;

namespace LorbeRel.Application.ViewModels.InAppNotifications.Models;

/// <summary>
/// An in-app notification the user can act on: its action opens the notification's links, and its state
/// changes are published.
/// </summary>
public class InteractiveInAppNotification
{
    private readonly IEventFacade _eventFacade;

    public InteractiveInAppNotification(IEventFacade eventFacade, InAppNotificationData notificationData)
    {
        _eventFacade = eventFacade;
        NotificationData = notificationData;
    }

    public InAppNotificationData NotificationData { get; }

    public string Title => NotificationData.AppNotification.Title;

    public string Body => NotificationData.AppNotification.Body;

    public string ActionText => NotificationData.AppNotification.ActionText;

    public async Task ExecuteNotificationAction(InAppInteractiveNotificationClickedSource source)
    {
        // Each action link is published in turn, each awaited before the next.
        foreach (var action in NotificationData.AppNotification.Actions)
        {
            await _eventFacade.PublishAsync(new ShowBrowserMessage(action));
        }
    }

    public void ExecuteNotificationCloseAction()
    {
        var closeAction = NotificationData.AppNotification.CloseAction;
        // An empty or missing close action opens nothing.
        if (!string.IsNullOrEmpty(closeAction))
        {
            _eventFacade.PublishAsync(new ShowBrowserMessage(closeAction));
        }
    }

    public Task ChangeNotificationState(InAppNotificationState state)
    {
        // The state is set before publishing, so handlers see the new value.
        NotificationData.State = state;
        return _eventFacade.PublishAsync(new InAppNotificationStateChanged(NotificationData));
    }
}
