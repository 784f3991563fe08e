namespace LorbeRel.Application.Core.ViewModels.Servers;

/// <summary>
/// A server of the servers popup.
/// </summary>
public class ServersPopupServerRowViewModel : ICountableItem
{
    public bool IsCountable => true;
}
