/*
 * Opens a browser when a toast notification interaction carries an OpenUrl argument, by publishing
 * a ShowBrowserMessage through the event facade.
 */
using LorbeRel.Application.Core.Services.ToastNotifications.NotificationListeners;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Messages.Shell;
using LorbeRel.Core.Models.ToastNotifications.Notifications;

namespace LorbeRel.Views.ToastNotifications
{
  public class ListenNotificationOpenUrl : ListenNotificationInteractedBase
  {
    private readonly IEventFacade _eventFacade;

    public ListenNotificationOpenUrl(IEventFacade eventFacade)
    {
      _eventFacade = eventFacade;
    }

    public override void OnInteraction(NotificationActionArgs args)
    {
      if (args.Arguments.ContainsKey("OpenUrl"))
      {
        // The publish result is not awaited, so OnInteraction returns without waiting for the
        // message to be handled.
        _eventFacade.PublishAsync(new ShowBrowserMessage(args.Arguments["OpenUrl"]));
      }
    }
  }
}
