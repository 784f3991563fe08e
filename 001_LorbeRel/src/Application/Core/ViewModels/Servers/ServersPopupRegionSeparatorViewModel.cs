namespace LorbeRel.Application.Core.ViewModels.Servers;

/// <summary>
/// A separator line of the servers popup; not a choice.
/// </summary>
public class ServersPopupRegionSeparatorViewModel : ICountableItem
{
    public bool IsCountable => false;
}
