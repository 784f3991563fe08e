using System.Windows.Controls;
using BrareVan.LorbeRel.Shell.Abstractions.Dashboard.Extensions;
using Caliburn.Micro;
using LorbeRel.Application.Core.ViewModels.Shell;
using LorbeRel.Application.ViewModels.Map;
using LorbeRel.Application.ViewModels.SidePanel;

namespace LorbeRel.Application.ViewModels.Dashboard;

/// <summary>
/// The dashboard tab of the main zone: the side panel, the small map and the dashboard's tiles (each registration's view
/// model, in registration order), all open while the tab is.
/// </summary>
public class DashboardOldContainerViewModel : Conductor<object>.Collection.AllActive, IMainScreenTab
{
    public DashboardOldContainerViewModel(SidePanelViewModel sidePanel, MiniMapViewModel miniMap, IEnumerable<DashboardItem> tiles, IServiceProvider serviceProvider)
    {
        Items.AddRange(new object[] { sidePanel, miniMap }
            .Concat(tiles.Select(tile => serviceProvider.GetService(tile.ViewModelType)).OfType<object>()));
    }

    public bool Available => true;

    public Dock Docking => Dock.Top;
}
