using System.Windows.Input;
using BrareVan.Communication.InProcess;
using BrareVan.LorbeRel.Vpn.Contracts.Messages;
using Caliburn.Micro;
using LorbeRel.Application.Core.ViewModels.Common;
using LorbeRel.Application.Services.Vpn;
using LorbeRel.Core.Messages.Notifications;
using LorbeRel.Core.Models.Analytics;
using LorbeRel.Core.Models.Vpn;
using LorbeRel.Shared;

namespace LorbeRel.Application.Core.ViewModels.Status;

/// <summary>
/// The status card; its active item is the card's current content, which follows the connection's state: the
/// disconnected card, the connecting one, the paused one, and none of them while connected, when the card shows its
/// disconnect button beside the pause button. Its pause popup pauses the connection for the seconds its button gives.
/// </summary>
public class ConnectedStatusViewModel : Conductor<IScreen>.Collection.OneActive
{
    private readonly IEventFacade _eventFacade;
    private readonly VpnConnectionStateService _connectionState;
    private readonly DisconnectedStatusViewModel _disconnected;
    private readonly ConnectingStatusViewModel _connecting;
    private readonly PausedStatusViewModel _paused;

    public ConnectedStatusViewModel(
        IEventFacade eventFacade,
        VpnConnectionStateService connectionState,
        DisconnectedStatusViewModel disconnected,
        ConnectingStatusViewModel connecting,
        PausedStatusViewModel paused)
    {
        _eventFacade = eventFacade;
        _connectionState = connectionState;
        _disconnected = disconnected;
        _connecting = connecting;
        _paused = paused;
        PauseCommand = new RelayCommand(seconds => _connectionState.Pause(TimeSpan.FromSeconds(Convert.ToInt32(seconds))).SafeIgnore());
        eventFacade.Subscribe<VpnConnectionStateChanged>(OnStateChanged);
    }

    /// <summary>The width of the disconnect button, so the pause popup opens at its left edge.</summary>
    public int DisconnectButtonWidth { get; set; }

    public ICommand PauseCommand { get; }

    public bool IsConnected => _connectionState.VpnState == VpnState.Connected;

    /// <summary>Disconnects, as the tray popup's disconnect does.</summary>
    public void Disconnect() =>
        _eventFacade.PublishAndForget(new LegacyDisconnectRequested(new DisconnectAnalyticsData { Origin = DisconnectOrigin.AppOnConnect }));

    protected override async Task OnActivateAsync(CancellationToken cancellationToken)
    {
        await base.OnActivateAsync(cancellationToken);
        await ShowCard();
    }

    private Task OnStateChanged(VpnConnectionStateChanged notification, CancellationToken cancellationToken) => ShowCard();

    private Task ShowCard()
    {
        NotifyOfPropertyChange(nameof(IsConnected));
        IScreen? card = _connectionState.VpnState switch
        {
            VpnState.Connected => null,
            VpnState.Disconnected when _connectionState.IsPaused => _paused,
            VpnState.Disconnected => _disconnected,
            _ => _connecting
        };
        return card == null ? ChangeActiveItemAsync(null!, false, CancellationToken.None) : ActivateItemAsync(card);
    }
}
