using LorbeRel.Core.Models.RecentsServers;

namespace LorbeRel.Application.Core.ViewModels.SidePanel;

/// <summary>
/// A recent connection listed in the side panel.
/// </summary>
public class SidePanelRecentViewModel
{
    public SidePanelRecentViewModel(Recent recent)
    {
        Recent = recent;
    }

    public Recent Recent { get; }

    public string Name => Recent.Name;

    public RecentType RecentType => Recent.Type;
}
