/*
 * Turns a "connect" deep link into a quick-connect request. It raises a UI connection-click
 * notification on the messaging bus, then publishes a click event and a quick-connect request,
 * each tagged with a deep-link source string.
 */
using System;
using System.Threading.Tasks;
using BrareVan.Communication.InProcess;
using BrareVan.LorbeRel.Vpn.Contracts.Requests;
using LorbeRel.Core.Interfaces.Bus;
using LorbeRel.Core.Models.Notifications;
using LorbeRel.Core.Models.Notifications.Connection;
using LorbeRel.Shared;

namespace LorbeRel.Launch.DeepLink.Handlers;

public class ConnectDeepLinkActionHandler : IDeepLinkActionHandler
{
    private readonly IMessagingBus _messagingBus;
    private readonly IEventFacade _eventFacade;

    public ConnectDeepLinkActionHandler(
        IMessagingBus messagingBus,
        IEventFacade eventFacade)
    {
        _messagingBus = messagingBus;
        _eventFacade = eventFacade;
    }

    public bool FocusMainWindow { get; } = true;
    public bool RequireLogin { get; } = true;

    public bool CanHandle(DeepLinkAction deepLinkAction) => deepLinkAction.Action == "connect";

    public async Task Handle(DeepLinkAction deepLinkAction)
    {
        // The bus call's task goes to SafeIgnore instead of being awaited, so Handle does not wait
        // for the notification to be raised.
        _messagingBus.RaiseEvent(new UiConnectionClickNotification(false, DateTime.UtcNow)).SafeIgnore();
        _eventFacade.PublishAndForget(new UiConnectionClicked("connect_deeplink"));
        _eventFacade.PublishAndForget(new LegacyQuickConnectRequested("quick_connect_deeplink"));
    }
}
