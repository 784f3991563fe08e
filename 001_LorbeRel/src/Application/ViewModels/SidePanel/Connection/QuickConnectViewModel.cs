using BrareVan.Communication.InProcess;
using BrareVan.LorbeRel.Vpn.Contracts.Requests;
using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.SidePanel.Connection;

/// <summary>
/// The side panel's quick connect: its button connects to the fastest server, as the status card's does.
/// </summary>
public class QuickConnectViewModel : Screen
{
    private readonly IEventFacade _eventFacade;

    public QuickConnectViewModel(IEventFacade eventFacade)
    {
        _eventFacade = eventFacade;
    }

    public void QuickConnect()
    {
        _eventFacade.PublishAndForget(new LegacyQuickConnectRequested("quick_connect_side_panel"));
    }
}
