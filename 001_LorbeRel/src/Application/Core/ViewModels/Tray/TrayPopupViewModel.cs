/*
 * Both buttons only publish requests on the event facade, and both flags read the VPN state from
 * the connection state service on every get. A VpnConnectionStateChanged event just raises change
 * notices for the two flags so that bindings read the state again.
 */
using System.Windows.Input;
using BrareVan.Communication.InProcess;
using BrareVan.LorbeRel.Vpn.Contracts.Messages;
using BrareVan.LorbeRel.Vpn.Contracts.Requests;
using Caliburn.Micro;
using LorbeRel.Application.Core.ViewModels.Common;
using LorbeRel.Core.Interfaces.Vpn;
using LorbeRel.Core.Messages.Notifications;
using LorbeRel.Core.Models.Analytics;
using LorbeRel.Core.Models.Vpn;

namespace LorbeRel.Application.Core.ViewModels.Tray;

/// <summary>
/// The tray popup's screen; the tray icon view activates it each time it builds the popup. Its connect button quick
/// connects while disconnected and disconnects (or cancels the connecting) otherwise.
/// </summary>
public class TrayPopupViewModel : Screen
{
    private readonly IVpnConnectionStateService _connectionState;

    public TrayPopupViewModel(IEventFacade eventFacade, IVpnConnectionStateService connectionState)
    {
        _connectionState = connectionState;
        QuickConnectCommand = new RelayCommand(_ => eventFacade.PublishAndForget(new LegacyQuickConnectRequested("quick_connect_tray")));
        // The origin is chosen when the command runs, not when it is built: while Connecting it is
        // AppOnConnecting, and in any other state it is AppOnConnect.
        DisconnectCommand = new RelayCommand(_ => eventFacade.PublishAndForget(new LegacyDisconnectRequested(new DisconnectAnalyticsData
        {
            Origin = _connectionState.VpnState == VpnState.Connecting ? DisconnectOrigin.AppOnConnecting : DisconnectOrigin.AppOnConnect
        })));
        eventFacade.Subscribe<VpnConnectionStateChanged>(OnStateChanged);
    }

    public bool IsDisconnected => _connectionState.VpnState == VpnState.Disconnected;

    /// <summary>
    /// Every state but Disconnected counts as connected, so Connecting and Disconnecting show the
    /// disconnect button too.
    /// </summary>
    public bool IsConnected => !IsDisconnected;

    public ICommand QuickConnectCommand { get; }

    public ICommand DisconnectCommand { get; }

    /// <summary>
    /// The event's payload is ignored, because the getters ask the state service again.
    /// </summary>
    private Task OnStateChanged(VpnConnectionStateChanged notification, CancellationToken cancellationToken)
    {
        NotifyOfPropertyChange(nameof(IsDisconnected));
        NotifyOfPropertyChange(nameof(IsConnected));
        return Task.CompletedTask;
    }
}
