namespace LorbeRel.Application.Core.ViewModels.Servers;

/// <summary>
/// The fastest region entry of the servers popup.
/// </summary>
public class ServersPopupFastestRegionViewModel : ICountableItem
{
    public bool IsCountable => true;
}
