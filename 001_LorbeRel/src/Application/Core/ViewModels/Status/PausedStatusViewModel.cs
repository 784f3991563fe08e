using Caliburn.Micro;
using LorbeRel.Application.Services.Vpn;

namespace LorbeRel.Application.Core.ViewModels.Status;

/// <summary>
/// The status card while the connection is paused: its button resumes it.
/// </summary>
public class PausedStatusViewModel : Screen
{
    private readonly VpnConnectionStateService _connectionState;

    public PausedStatusViewModel(VpnConnectionStateService connectionState)
    {
        _connectionState = connectionState;
    }

    public Task Resume() => _connectionState.Resume();
}
