/*
 * Turns a deep link that carries an error parameter into a TelioVpnConnectionErrorOccurred event
 * on the in-process event facade. The parameter is matched against TelioConnectionError member
 * names, ignoring case. A link whose value does not parse is logged at debug level and otherwise
 * ignored.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using BrareVan.Communication.InProcess;
using BrareVan.LorbeRel.LegacyConnection.Common.VPN;
using BrareVan.LorbeRel.Shell.Abstractions.DeepLinks;
using BrareVan.LorbeRel.Vpn.Contracts.Notifications;

namespace LorbeRel.Launch.DeepLinkHandlers.Handlers;

// The shell's deep link types; LorbeRel.Launch's own IDeepLinkHandler and namespace DeepLink would hide them.
using DeepLink = BrareVan.LorbeRel.Shell.Abstractions.DeepLinks.DeepLink;
using IDeepLinkHandler = BrareVan.LorbeRel.Shell.Abstractions.DeepLinks.IDeepLinkHandler;

public class TelioVpnConnectionErrorDeepLinkActionHandler : IDeepLinkHandler
{
    private const string ErrorParam = "error";

    private readonly IEventFacade _eventFacade;
    private readonly ILogger<TelioVpnConnectionErrorDeepLinkActionHandler> _logger;

    public TelioVpnConnectionErrorDeepLinkActionHandler(
        IEventFacade eventFacade,
        ILogger<TelioVpnConnectionErrorDeepLinkActionHandler> logger)
    {
        _eventFacade = eventFacade;
        _logger = logger;
    }

    public Task Process(DeepLink deepLinkAction, CancellationToken ct)
    {
        _logger.LogDebug("Executing Telio ENS deeplink action");
        // Enum.TryParse also accepts numeric text, so a value such as 7 parses even when no member
        // has that value.
        if (Enum.TryParse(deepLinkAction.GetFirstParameter(ErrorParam), true, out TelioConnectionError error))
        {
            _logger.LogDebug("Successfully parsed Telio ENS error: {parsed}", error);
            // The publish task is not awaited, so Process can complete before delivery finishes.
            _eventFacade.PublishAsync(new TelioVpnConnectionErrorOccurred(error));
        }
        else
        {
            _logger.LogDebug("Failed to parse Telio ENS error, skipping");
        }

        return Task.CompletedTask;
    }
}
