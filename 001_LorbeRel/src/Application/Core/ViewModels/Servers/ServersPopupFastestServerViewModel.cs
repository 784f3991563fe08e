namespace LorbeRel.Application.Core.ViewModels.Servers;

/// <summary>
/// The fastest server entry of the servers popup.
/// </summary>
public class ServersPopupFastestServerViewModel : ICountableItem
{
    public bool IsCountable => true;
}
