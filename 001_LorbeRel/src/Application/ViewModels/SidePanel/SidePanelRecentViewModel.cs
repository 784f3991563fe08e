using LorbeRel.Core.Models.RecentsServers;

namespace LorbeRel.Application.ViewModels.SidePanel;

/// <summary>
/// A recent connection listed in the side panel.
/// </summary>
public class SidePanelRecentViewModel
{
    public SidePanelRecentViewModel(RecentType recentType)
    {
        RecentType = recentType;
    }

    public RecentType RecentType { get; }
}
