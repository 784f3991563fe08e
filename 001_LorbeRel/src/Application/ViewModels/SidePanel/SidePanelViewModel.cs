using Caliburn.Micro;
using LorbeRel.Application.Core.ViewModels.SidePanel;
using LorbeRel.Application.ViewModels.Search;
using LorbeRel.Application.ViewModels.SidePanel.Connection;

namespace LorbeRel.Application.ViewModels.SidePanel;

/// <summary>
/// The side panel: the search bar, the quick connect to the fastest server and the server lists; they open with it. Its
/// promotion slot (SidePanelPromo) stays empty: promotions are not rebuilt.
/// </summary>
public class SidePanelViewModel : Conductor<object>.Collection.AllActive
{
    public SidePanelViewModel(SearchBarViewModel searchBar, QuickConnectViewModel connectToFastestServer, SidePanelServersViewModel sidePanelServers)
    {
        SearchBar = searchBar;
        ConnectToFastestServer = connectToFastestServer;
        SidePanelServers = sidePanelServers;
        Items.AddRange(new object[] { searchBar, connectToFastestServer, sidePanelServers });
    }

    public SearchBarViewModel SearchBar { get; }

    public QuickConnectViewModel ConnectToFastestServer { get; }

    public SidePanelServersViewModel SidePanelServers { get; }
}
