using BrareVan.LorbeRel.Security.Contracts.Models.Users;
using BrareVan.LorbeRel.Shell.Abstractions.DeepLinks;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Messages.DeepLink;
using LorbeRel.Core.Messages.Tray;
using MediatR;
using Microsoft.Extensions.Logging;

namespace LorbeRel.Launch.DeepLink;

/// <summary>
/// Dispatches a called deep link to the first <see cref="IDeepLinkActionHandler"/> that can handle
/// it; a link none of them takes goes to the shell's deep link handlers (AddDeeplinkHandlers).
/// </summary>
public class DeepLinkHandler : INotificationHandler<DeepLinkCalled>
{
    private readonly IEnumerable<IDeepLinkActionHandler> _handlers;
    private readonly IDeepLinkProcessor _deepLinkProcessor;
    private readonly IEventFacade _eventFacade;
    private readonly ICurrentUser _currentUser;
    private readonly ILogger<DeepLinkHandler> _logger;

    public DeepLinkHandler(
        IEnumerable<IDeepLinkActionHandler> handlers,
        IDeepLinkProcessor deepLinkProcessor,
        IEventFacade eventFacade,
        ICurrentUser currentUser,
        ILogger<DeepLinkHandler> logger)
    {
        _handlers = handlers;
        _deepLinkProcessor = deepLinkProcessor;
        _eventFacade = eventFacade;
        _currentUser = currentUser;
        _logger = logger;
    }

    public async Task Handle(DeepLinkCalled message, CancellationToken cancellationToken)
    {
        var action = new DeepLinkAction(message);
        var handler = _handlers.FirstOrDefault(h => h.CanHandle(action));
        if (handler == null)
        {
            if (!await _deepLinkProcessor.Process(action.DeepLinkUri, cancellationToken))
            {
                _logger.LogWarning("No handler for deep link action '{Action}'", action.Action);
            }

            return;
        }

        if (handler.FocusMainWindow)
        {
            await _eventFacade.PublishOnUIThreadAsync(new ShowShell(), cancellationToken);
        }

        // The shown shell leads a signed-out user to the login page; the link is not acted on.
        if (handler.RequireLogin && !_currentUser.IsLoggedIn())
        {
            _logger.LogInformation("Deep link action '{Action}' needs login", action.Action);
            return;
        }

        await handler.Handle(action);
    }
}
