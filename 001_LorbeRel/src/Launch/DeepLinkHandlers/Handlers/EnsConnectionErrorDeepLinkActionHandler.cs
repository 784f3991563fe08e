/*
 * Reads the "error" parameter from a deep link and parses it, ignoring case, into an
 * EnsConnectionError value. On success it publishes an EnsConnectionErrorOccurred event and awaits
 * it with the cancellation token. A missing or unparseable value only produces a debug log, and
 * nothing is published.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using BrareVan.Communication.InProcess;
using BrareVan.LorbeRel.Connection.Contracts.ErrorNotificationService;
using BrareVan.LorbeRel.Shell.Abstractions.DeepLinks;

namespace LorbeRel.Launch.DeepLinkHandlers.Handlers;

// The shell's deep link types; LorbeRel.Launch's own IDeepLinkHandler and namespace DeepLink would hide them.
using DeepLink = BrareVan.LorbeRel.Shell.Abstractions.DeepLinks.DeepLink;
using IDeepLinkHandler = BrareVan.LorbeRel.Shell.Abstractions.DeepLinks.IDeepLinkHandler;

public class EnsConnectionErrorDeepLinkActionHandler : IDeepLinkHandler
{
    public EnsConnectionErrorDeepLinkActionHandler(
        IEventFacade eventFacade,
        ILogger<EnsConnectionErrorDeepLinkActionHandler> logger)
    {
        _eventFacade = eventFacade;
        _logger = logger;
    }

    public async Task Process(DeepLink deepLinkAction, CancellationToken ct)
    {
        _logger.LogDebug("Executing ENS deeplink action");

        // Enum.TryParse with ignoreCase accepts member names in any casing and also numeric
        // strings, so a number with no named member still parses.
        if (!Enum.TryParse(deepLinkAction.GetFirstParameter(ErrorParam), ignoreCase: true, out EnsConnectionError ensError))
        {
            _logger.LogDebug("Failed to parse ENS error, skipping");
            return;
        }

        _logger.LogDebug("Successfully parsed ENS error: {Parsed}", ensError);
        // This publish is awaited, unlike the fire-and-forget ones in the other handlers, so
        // Process completes only when the publish ends or ct cancels it.
        await _eventFacade.Publish(new EnsConnectionErrorOccurred(ensError), ct).ConfigureAwait(false);
    }

    private const string ErrorParam = "error";

    private readonly IEventFacade _eventFacade;
    private readonly ILogger<EnsConnectionErrorDeepLinkActionHandler> _logger;
}
