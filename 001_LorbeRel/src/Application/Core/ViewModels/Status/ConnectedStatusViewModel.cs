using Caliburn.Micro;

namespace LorbeRel.Application.Core.ViewModels.Status;

/// <summary>
/// The status card while connected; its active item is the card's current content.
/// </summary>
public class ConnectedStatusViewModel : Conductor<IScreen>.Collection.OneActive
{
    /// <summary>The width of the disconnect button, so the pause popup opens at its left edge.</summary>
    public int DisconnectButtonWidth { get; set; }
}
