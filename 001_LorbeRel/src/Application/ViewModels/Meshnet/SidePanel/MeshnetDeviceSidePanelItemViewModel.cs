namespace LorbeRel.Application.ViewModels.Meshnet.SidePanel;

/// <summary>
/// A meshnet device in the side panel; shown as a button when it can be acted on.
/// </summary>
public class MeshnetDeviceSidePanelItemViewModel : MeshnetSidePanelItemViewModel
{
    public bool IsButtonElement { get; set; }
}
