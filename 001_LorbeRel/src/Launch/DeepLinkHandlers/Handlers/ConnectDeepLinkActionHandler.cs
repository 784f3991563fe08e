/*
 * Turns any deep link routed here into a quick connect. It first raises a click notification on
 * the messaging bus, then publishes a UI click event and a legacy quick connect request through
 * the event facade. None of these calls is awaited, so Process finishes at once. Neither the
 * link's content nor the cancellation token is read, so every link gives the same result.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using BrareVan.LorbeRel.Vpn.Contracts.Requests;
using LorbeRel.Core.Enums;
using LorbeRel.Core.Interfaces.Bus;
using LorbeRel.Core.Messages.Header;
using LorbeRel.Core.Models.Notifications;
using LorbeRel.Core.Models.Notifications.Connection;
using BrareVan.Communication.InProcess;
using BrareVan.LorbeRel.Common.Extensions;
using BrareVan.LorbeRel.Shell.Abstractions.DeepLinks;

namespace LorbeRel.Launch.DeepLinkHandlers.Handlers;

// The shell's deep link types; LorbeRel.Launch's own IDeepLinkHandler and namespace DeepLink would hide them.
using DeepLink = BrareVan.LorbeRel.Shell.Abstractions.DeepLinks.DeepLink;
using IDeepLinkHandler = BrareVan.LorbeRel.Shell.Abstractions.DeepLinks.IDeepLinkHandler;

public class ConnectDeepLinkActionHandler : IDeepLinkHandler
{
    public ConnectDeepLinkActionHandler(
        IMessagingBus messagingBus,
        IEventFacade eventFacade,
        ILogger<ConnectDeepLinkActionHandler> logger)
    {
        _messagingBus = messagingBus;
        _eventFacade = eventFacade;
        _logger = logger;
    }

    public async Task Process(DeepLink deepLinkAction, CancellationToken ct)
    {
        // The returned task goes to SafeIgnore with the logger instead of being awaited, so
        // Process never waits on bus subscribers.
        _messagingBus.RaiseEvent(new UiConnectionClickNotification(
            DateTime.UtcNow,
            0)).SafeIgnore(_logger);

        // Two fixed source labels are attached, one per event; the second event is the request
        // that starts the quick connect.
        _eventFacade.PublishAndForget(new UiConnectionClicked("connect_deeplink"));
        _eventFacade.PublishAndForget(new LegacyQuickConnectRequested("quick_connect_deeplink"));
    }

    private readonly IMessagingBus _messagingBus;
    private readonly IEventFacade _eventFacade;
    private readonly ILogger<ConnectDeepLinkActionHandler> _logger;
}
