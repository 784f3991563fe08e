using System.ServiceModel;
using BrareVan.Communication.InProcess;
using BrareVan.LorbeRel.Vpn.Contracts.Messages;
using LorbeRel.Application.Services.Recents;
using LorbeRel.Core.Contracts.Interfaces.Startup;
using LorbeRel.Core.Interfaces.UiStates;
using LorbeRel.Core.Interfaces.Vpn;
using LorbeRel.Core.Messages.UiStates;
using LorbeRel.Core.Models.UiStates;
using LorbeRel.Core.Models.Vpn;
using LorbeRel.Core.Models.VpnProxy;
using LorbeRel.ServiceProxy.Settings;
using LorbeRel.ServiceProxy.Vpn;
using LorbeRel.Shared;
using Microsoft.Extensions.Logging;
using VpnConnectionState = BrareVan.LorbeRel.Vpn.Contracts.Persistence.VpnConnectionState;

namespace LorbeRel.Application.Services.Vpn;

/// <summary>
/// The VPN connection's state as the service reports it: after start-up the app registers for the service's callbacks,
/// and each state the service calls back with is kept and published as VpnConnectionStateChanged. A pause lifts the kill
/// switches' block and disconnects; when it ends or is resumed the kill switches are restored and the app connects to the
/// same server again. A connection started meanwhile ends the pause. The UI's form of the state (IUiVpnConnection) is
/// published as UiConnectionStateChanged too.
/// </summary>
[CallbackBehavior(UseSynchronizationContext = false, ConcurrencyMode = ConcurrencyMode.Multiple)]
public class VpnConnectionStateService : IVpnConnectionStateService, IUiVpnConnection, IVpnEventsCallback, IAfterStartup
{
    private readonly Lazy<IVpnConnectionManagerProxy> _manager;
    private readonly ISettingsProxy _settings;
    private readonly IEventFacade _eventFacade;
    private readonly RecentsManager _recents;
    private readonly ILogger<VpnConnectionStateService> _logger;
    private CancellationTokenSource? _pause;

    public VpnConnectionStateService(
        Lazy<IVpnConnectionManagerProxy> manager,
        ISettingsProxy settings,
        IEventFacade eventFacade,
        RecentsManager recents,
        ILogger<VpnConnectionStateService> logger)
    {
        _manager = manager;
        _settings = settings;
        _eventFacade = eventFacade;
        _recents = recents;
        _logger = logger;
    }

    public VpnState VpnState { get; private set; } = VpnState.Disconnected;

    /// <summary>The connection the service last reported, which a resume connects to again.</summary>
    public VpnConnectionProxy? LastConnection { get; private set; }

    public bool IsPaused => _pause != null;

    public Task<UiConnectionState> State() => Task.FromResult(new UiConnectionState { State = VpnState });

    public async Task OnAfterStartup()
    {
        try
        {
            await _manager.Value.RegisterCallback();
            var current = await _manager.Value.GetCurrentConnection();
            Apply(current.State, current.Connection);
        }
        catch (Exception ex) when (ex is CommunicationException or TimeoutException)
        {
            _logger.LogError(ex, "The service does not answer; the connection state stays {State}", VpnState);
        }
    }

    public void OnStateChanged(VpnStateChangedArgsProxy e) => Apply(e.State, e.Connection);

    public void OnErrorOccured(VpnErrorOccuredArgsProxy e)
    {
        _logger.LogError("The connection to {Server} failed: {Error}", e.Connection?.DomainName, e.Error?.ErrorMessage);
        Apply(e.State, e.Connection);
    }

    public void OnVpnReconnectOnErrorOccurred(VpnReconnectOnErrorOccurredEventArgsProxy e)
    {
        _logger.LogWarning("The service reconnects after an error");
    }

    /// <summary>
    /// Disconnects, and connects again to the same server once <paramref name="duration"/> has passed.
    /// </summary>
    public async Task Pause(TimeSpan duration)
    {
        var pause = new CancellationTokenSource();
        Interlocked.Exchange(ref _pause, pause)?.Cancel();
        await _settings.PauseKillSwitch();
        await _settings.PauseInternetKillSwitch();
        await _manager.Value.Disconnect();
        Task.Delay(duration, pause.Token).ContinueWith(
            _ => Resume(),
            CancellationToken.None,
            TaskContinuationOptions.OnlyOnRanToCompletion,
            TaskScheduler.Default).Unwrap().SafeIgnore();
    }

    /// <summary>
    /// Ends the pause and connects again to the connection last made.
    /// </summary>
    public async Task Resume()
    {
        await EndPause();
        if (LastConnection != null)
        {
            await _manager.Value.Connect(LastConnection);
        }
    }

    private async Task EndPause()
    {
        var pause = Interlocked.Exchange(ref _pause, null);
        if (pause != null)
        {
            pause.Cancel();
            await _settings.UnpauseKillSwitch();
            await _settings.UnpauseInternetKillSwitch();
        }
    }

    private void Apply(VpnStateProxy state, VpnConnectionProxy? connection)
    {
        VpnState = state switch
        {
            VpnStateProxy.Connecting => VpnState.Connecting,
            VpnStateProxy.Connected => VpnState.Connected,
            VpnStateProxy.Disconnecting => VpnState.Disconnecting,
            _ => VpnState.Disconnected
        };
        LastConnection = connection ?? LastConnection;
        if (VpnState == VpnState.Connecting)
        {
            EndPause().SafeIgnore();
        }
        else if (VpnState == VpnState.Connected)
        {
            _recents.Connected().SafeIgnore();
        }

        _eventFacade.PublishAndForget(new VpnConnectionStateChanged(VpnState switch
        {
            VpnState.Connecting or VpnState.Reconnecting => VpnConnectionState.Connecting,
            VpnState.Connected => VpnConnectionState.Connected,
            VpnState.Disconnecting => VpnConnectionState.Disconnecting,
            _ => VpnConnectionState.Disconnected
        }));
        _eventFacade.PublishAndForget(new UiConnectionStateChanged(new UiConnectionState { State = VpnState }));
    }
}
