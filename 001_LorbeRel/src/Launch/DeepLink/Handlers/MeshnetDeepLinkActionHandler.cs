/*
 * Opens the meshnet main window for "meshnet" and "meshnet-on" deep links, and does nothing when
 * meshnet should not be shown. For "meshnet-on" with meshnet also available, an EnableMeshnet
 * publish is first registered to follow the next ShowMeshnetMainWindow. Meshnet is therefore
 * enabled once the window has been requested.
 */
using BrareVan.Communication.InProcess;
using LorbeRel.Core.Interfaces.Meshnet;
using LorbeRel.Core.Messages.Meshnet;
using System.Threading.Tasks;

namespace LorbeRel.Launch.DeepLink.Handlers;

public class MeshnetDeepLinkActionHandler : IDeepLinkActionHandler
{
    private readonly IEventFacade _eventFacade;
    private readonly IMeshnetAvailabilityChecker _availabilityChecker;

    public bool FocusMainWindow { get; } = true;

    public bool RequireLogin { get; } = true;

    public MeshnetDeepLinkActionHandler(IEventFacade eventFacade, IMeshnetAvailabilityChecker availabilityChecker)
    {
        _eventFacade = eventFacade;
        _availabilityChecker = availabilityChecker;
    }

    public bool CanHandle(DeepLinkAction deepLinkAction)
        => deepLinkAction.Action == "meshnet" || deepLinkAction.Action == "meshnet-on";

    public async Task Handle(DeepLinkAction deepLinkAction)
    {
        if (!_availabilityChecker.ShouldMeshnetBeShown())
        {
            return;
        }

        // The && short-circuits, so IsAvailable is queried only for meshnet-on links.
        var shouldTurnOnMeshnet = deepLinkAction.Action == "meshnet-on"
                                  && await _availabilityChecker.IsAvailable();

        if (shouldTurnOnMeshnet)
        {
            await _eventFacade.PublishAfter<ShowMeshnetMainWindow, EnableMeshnet>(_ => true, new EnableMeshnet());
            await _eventFacade.PublishAsync(new ShowMeshnetMainWindow());
        }
        else
        {
            await _eventFacade.PublishAsync(new ShowMeshnetMainWindow());
        }
    }
}
