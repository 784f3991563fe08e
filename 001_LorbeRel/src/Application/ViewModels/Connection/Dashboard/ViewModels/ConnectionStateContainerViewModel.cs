using BrareVan.LorbeRel.Vpn.Contracts.Messages;
using Caliburn.Micro;
using LorbeRel.Application.ViewModels.SidePanel.Connection;
using LorbeRel.Core.Interfaces.Vpn;
using MediatR.Courier;

namespace LorbeRel.Application.ViewModels.Connection.Dashboard.ViewModels;

/// <summary>
/// The dashboard's connection state tile: the VPN connection's state as the app knows it, then each change.
/// </summary>
public class ConnectionStateContainerViewModel : Screen
{
    private ConnectionState _state;

    public ConnectionStateContainerViewModel(IVpnConnectionStateService connectionStateService, ICourier courier)
    {
        _state = Enum.Parse<ConnectionState>(connectionStateService.VpnState.ToString());
        courier.SubscribeWeak<VpnConnectionStateChanged>(OnVpnConnectionStateChanged);
    }

    public ConnectionState State
    {
        get => _state;
        private set => Set(ref _state, value);
    }

    private Task OnVpnConnectionStateChanged(VpnConnectionStateChanged message, CancellationToken cancellationToken)
    {
        State = Enum.Parse<ConnectionState>(message.State.ToString());
        return Task.CompletedTask;
    }
}
