/*
 * Opens the in-app notification popup for any deep link routed here by publishing
 * OpenInAppNotificationPopup. It ignores the link and the cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using LorbeRel.Core.Messages.Header;
using BrareVan.Communication.InProcess;
using BrareVan.LorbeRel.Shell.Abstractions.DeepLinks;

namespace LorbeRel.Launch.DeepLinkHandlers.Handlers;

// The shell's deep link types; LorbeRel.Launch's own IDeepLinkHandler and namespace DeepLink would hide them.
using DeepLink = BrareVan.LorbeRel.Shell.Abstractions.DeepLinks.DeepLink;
using IDeepLinkHandler = BrareVan.LorbeRel.Shell.Abstractions.DeepLinks.IDeepLinkHandler;

public class OpenNotificationsDeepLinkActionHandler : IDeepLinkHandler
{
    public OpenNotificationsDeepLinkActionHandler(IEventFacade eventFacade)
    {
        _eventFacade = eventFacade;
    }

    public Task Process(DeepLink deepLinkAction, CancellationToken ct)
    {
        // Returned without async/await, so whoever awaits Process waits on the publish itself and
        // sees any fault its task carries.
        return _eventFacade.PublishAsync(new OpenInAppNotificationPopup());
    }

    private readonly IEventFacade _eventFacade;
}
