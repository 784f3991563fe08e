using Caliburn.Micro;

namespace LorbeRel.Application.Core.ViewModels.Status;

/// <summary>
/// The status card while connected: it hosts the connected content, and its disconnect button's
/// width places the pause popup.
/// </summary>
public class ConnectedStatusViewModel : Conductor<object>
{
    private int _disconnectButtonWidth;

    public int DisconnectButtonWidth
    {
        get => _disconnectButtonWidth;
        set => Set(ref _disconnectButtonWidth, value);
    }
}
