namespace LorbeRel.Application.ViewModels.Meshnet.SidePanel;

/// <summary>
/// An entry of the side panel's meshnet list.
/// </summary>
public abstract class MeshnetSidePanelItemViewModel
{
}
