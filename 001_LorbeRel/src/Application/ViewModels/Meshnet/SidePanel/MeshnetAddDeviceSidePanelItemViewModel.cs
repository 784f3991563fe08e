using LorbeRel.Core.Models.Meshnet;

namespace LorbeRel.Application.ViewModels.Meshnet.SidePanel;

/// <summary>
/// The side panel's "add device" entry; its look depends on the meshnet state.
/// </summary>
public class MeshnetAddDeviceSidePanelItemViewModel : MeshnetSidePanelItemViewModel
{
    public MeshnetState MeshnetState { get; set; }
}
