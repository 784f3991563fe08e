using Caliburn.Micro;
using LorbeRel.Application.Core.ViewModels.SidePanel;
using LorbeRel.Application.ViewModels.Search;

namespace LorbeRel.Application.ViewModels.SidePanel;

/// <summary>
/// The side panel: the search bar above the server lists; both open with it.
/// </summary>
public class SidePanelViewModel : Conductor<object>.Collection.AllActive
{
    public SidePanelViewModel(SearchBarViewModel searchBar, SidePanelServersViewModel sidePanelServers)
    {
        SearchBar = searchBar;
        SidePanelServers = sidePanelServers;
        Items.AddRange(new object[] { searchBar, sidePanelServers });
    }

    public SearchBarViewModel SearchBar { get; }

    public SidePanelServersViewModel SidePanelServers { get; }
}
