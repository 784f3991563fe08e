/*
 * Quick connects from the disconnected status card: Caliburn binds its QuickConnect to the card's
 * button, which publishes a quick connect request through the event facade.
 */
using BrareVan.Communication.InProcess;
using BrareVan.LorbeRel.Vpn.Contracts.Requests;
using Caliburn.Micro;

namespace LorbeRel.Application.Core.ViewModels.Status;

/// <summary>
/// The status card while disconnected: its button quick connects.
/// </summary>
public class DisconnectedStatusViewModel : Screen
{
    private readonly IEventFacade _eventFacade;

    public DisconnectedStatusViewModel(IEventFacade eventFacade)
    {
        _eventFacade = eventFacade;
    }

    public void QuickConnect()
    {
        // Returns void, so the button has nothing to await; the subscribers of the request do the
        // connecting.
        _eventFacade.PublishAndForget(new LegacyQuickConnectRequested("quick_connect_status"));
    }
}
