/*
 * Handles deep links whose action (the URI authority) is "claim-online-purchase" by publishing a
 * ClaimOnlinePurchaseDeepLinkCalled event through the injected event facade. The link's query
 * parameters are not read, and the handler asks for the main window to be focused and the user to
 * be logged in first.
 */
using System.Threading.Tasks;
using BrareVan.Communication.InProcess;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Messages.DeepLink;
using LorbeRel.Launch.DeepLink;

namespace LorbeRel.Launch.DeepLink.Handlers;

public class ClaimOnlinePurchaseDeepLinkActionHandler : IDeepLinkActionHandler
{
    private readonly LorbeRel.Core.Interfaces.IEventFacade _eventFacade;
    public ClaimOnlinePurchaseDeepLinkActionHandler(LorbeRel.Core.Interfaces.IEventFacade eventFacade)
    {
        _eventFacade = eventFacade;
    }

    public bool FocusMainWindow => true;

    public bool RequireLogin => true;

    public bool CanHandle(DeepLinkAction deepLinkAction)
    {
        return deepLinkAction.Action == "claim-online-purchase";
    }

    public async Task Handle(DeepLinkAction deepLinkAction)
    {
        await _eventFacade.PublishAsync(new ClaimOnlinePurchaseDeepLinkCalled());
    }
}
