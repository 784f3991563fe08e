/*
 * Serves the VPN connection to clients over WCF as a single instance that handles one call at a
 * time, wrapping the Liberation VpnConnectionManager. Connect builds a config text from the
 * resolver's IVpnConfig and hands it to the manager. Status, error and reconnect events come back
 * through the handlers subscribed in the constructor. These handlers update split tunneling, fix
 * leaks, time the connection and forward mapped events to clients through VpnEventsCallback. The
 * status handler tracks the last client-visible state and the main network adapter captured at
 * connect time. Timing analytics go out on the messaging bus.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using LorbeRel.Core.Errors;
using LorbeRel.Core.Extensions;
using LorbeRel.Core.Models;
using LorbeRel.Core.Models.Analytics;
using LorbeRel.Core.Models.NetworkAdapter;
using LorbeRel.Core.Models.Notifications.Connection;
using LorbeRel.Core.Models.Notifications.ConnectionTimeTracking;
using LorbeRel.Core.Models.Notifications.Settings;
using LorbeRel.Core.Models.VpnProxy;
using LorbeRel.Core.Abstract.Log.Logging;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Interfaces.Bus;
using LorbeRel.Core.Interfaces.ErrorHandling;
using LorbeRel.Core.Interfaces.NetworkAdapter;
using LorbeRel.Core.Interfaces.Vpn;
using LorbeRel.Core.SplitTunneling;
using LorbeRel.Service.Application;
using LorbeRel.Service.Security;
using LorbeRel.Service.Settings;
using LorbeRel.Service.Settings.Models;
using LorbeRel.Service.SplitTunneling;
using LorbeRel.ServiceProxy;
using LorbeRel.ServiceProxy.Vpn;
using LorbeRel.Shared;
using Liberation.Vpn.VPN;
using Liberation.SplitTunneling;

namespace LorbeRel.Service.VpnService
{
  [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
  public class VpnConnectionManagerProxy : ServiceErrorHandler, IVpnConnectionManagerProxy, IChannelRegister
  {
    private readonly Liberation.Vpn.VPN.VpnConnectionManager _vpnConnectionManager;
    private readonly VpnEventsCallback _vpnEventsCallback;
    private readonly ProxyContractsMapper _mapper;
    private readonly ILog _logger = LogProvider.GetLogger("Program");
    /// <summary>
    /// Measures how long the connection has been established. It is started on Connected, read or
    /// reset in SetConnectionTimerState and stopped by Disconnect.
    /// </summary>
    private readonly System.Diagnostics.Stopwatch _establishedConnectionStopwatch;
    /// <summary>
    /// Last state passed on to clients. It starts as Disconnected and decides in Connect whether
    /// the main adapter is looked up again.
    /// </summary>
    private VpnState _currentSupportedState;
    private readonly Func<VpnProtocolProxy, IVpnConfig> _vpnConfigResolver;
    private readonly LeakGuard _leakGuard;
    private readonly IMessagingBus _messagingBus;
    private readonly ISettingsManager _settings;
    private readonly ISplitTunnelingManager _splitTunnelingManager;
    private readonly INetworkAdapterInformationService _networkAdapterInformationService;
    /// <summary>
    /// Main adapter seen when a connect began from the disconnected state; it is needed to turn on
    /// split tunneling once connected.
    /// </summary>
    private NetworkAdapterInformation _lastMainAdapterInfo;
    private readonly SplitTunnelingService _splitTunnelingService;
    private readonly ICrashReporting _crashReporting;
    /// <summary>
    /// True only while FixLeaks runs, so CallbackErrorOccured can mark errors raised in the
    /// meantime.
    /// </summary>
    private bool _leakFixInProgress;
    /// <summary>
    /// Lets only one status-changed handler run at a time, since the handlers are async void and
    /// can overlap.
    /// </summary>
    private readonly SemaphoreSlim _statusChangedLock = new SemaphoreSlim(1, 1);

    public VpnConnectionManagerProxy(
      Liberation.Vpn.VPN.VpnConnectionManager vpnConnectionManager,
      VpnEventsCallback vpnEventsCallback,
      ProxyContractsMapper mapper,
      Func<VpnProtocolProxy, IVpnConfig> vpnConfigResolver,
      LeakGuard leakGuard,
      IMessagingBus messagingBus,
      ISettingsManager settings,
      ISplitTunnelingManager splitTunnelingManager,
      INetworkAdapterInformationService networkAdapterInformationService,
      SplitTunnelingService splitTunnelingService,
      ICrashReporting crashReporting)
      : base(crashReporting)
    {
      this._vpnConnectionManager = vpnConnectionManager;
      this._vpnEventsCallback = vpnEventsCallback;
      this._mapper = mapper;
      this._vpnConfigResolver = vpnConfigResolver;
      this._leakGuard = leakGuard;
      this._messagingBus = messagingBus;
      this._settings = settings;
      this._splitTunnelingManager = splitTunnelingManager;
      this._networkAdapterInformationService = networkAdapterInformationService;
      this._currentSupportedState = VpnState.Disconnected;
      // Events from the connection manager drive every later state change in this class.
      this._vpnConnectionManager.StatusChanged += new EventHandler<VpnStatusChangedEventArgs>(this.CallbackStatusChanged);
      this._vpnConnectionManager.ErrorOccured += new EventHandler<VpnErrorOccuredEventArgs>(this.CallbackErrorOccured);
      this._vpnConnectionManager.VpnReconnectOnErrorOccurred += new EventHandler<VpnReconnectOnErrorOccurredEventArgs>(this.CallbackVpnReconnectOnErrorOccurred);
      this._establishedConnectionStopwatch = new System.Diagnostics.Stopwatch();
      this._splitTunnelingService = splitTunnelingService;
      this._crashReporting = crashReporting;
    }

    public async Task Connect(VpnConnectionProxy connection)
    {
      // The step notification is sent before the null check. The null check sits outside the try,
      // so its exception bypasses the error callback.
      this._messagingBus.RaiseEvent<ConnectionStepReachedNotification>(new ConnectionStepReachedNotification(ConnectionStepType.VpnConfigCreation.GetAnalyticsDescription()));
      Guard.NotNull(connection, nameof (connection));
      try
      {
        // On a connect made while in any other state, the adapter from the earlier connect is
        // kept.
        if (this._currentSupportedState == VpnState.Disconnected)
        {
          this._lastMainAdapterInfo = await this._networkAdapterInformationService.GetMainNetworkAdapterInformation();
          this._logger.Info(string.Format("Local adapter name: {0} with IP {1}", this._lastMainAdapterInfo?.Name, this._lastMainAdapterInfo?.Ipv4Address));
        }
        IVpnConfig iVpnConfig = this._vpnConfigResolver(connection.VpnProtocol);
        // Times only the config build; the duration goes out as a VpnConfigFile time track tagged
        // with the server name.
        System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();
        string vpnconfigText = await iVpnConfig.Build(connection);
        sw.Stop();
        await this._messagingBus.RaiseEvent<ConnectingTimeTrackNotification>(new ConnectingTimeTrackNotification(sw.ElapsedMilliseconds.SafeLongToInt(), ConnectionTimeTrackType.VpnConfigFile, AnalyticsParameters.FormatServerName(connection.DomainName)));
        // The original proxy object travels in Tag, which the status handler and GetVpnConfig cast
        // back to VpnConnectionProxy.
        await this._vpnConnectionManager.Connect(new VpnConnection(vpnconfigText, connection.UserName, connection.Password, connection.VpnProtocol.GetDescription())
        {
          DnsHosts = connection.DnsHosts.ToList<string>(),
          Tag = connection
        });
      }
      catch (LorbeRelCoreException ex)
      {
        // Only LorbeRelCoreException becomes a Generic error callback, in the Error state with
        // zero time, before it is rethrown. Other exceptions reach the caller without a callback.
        this._logger.Error("Failed connect to VPN " + ex.Message);
        this._vpnEventsCallback.CallErrorOccured(new VpnErrorOccuredArgsProxy(new VpnErrorProxy(VpnErrorTypeProxy.Generic, ex.Message), connection, VpnStateProxy.Error, TimeSpan.Zero));
        throw;
      }
    }

    public Task Disconnect()
    {
      // Stopping first freezes the elapsed time that a later Disconnected state reports.
      this._establishedConnectionStopwatch.Stop();
      return this._vpnConnectionManager.Disconnect();
    }

    public async Task<VpnConnectionStatusProxy> GetCurrentConnection()
    {
      // Maps the manager's current status together with the established-connection time so far.
      return this._mapper.Map(this._vpnConnectionManager.VpnStatus, this._establishedConnectionStopwatch.Elapsed);
    }

    public Task RegisterCallback()
    {
      this._vpnEventsCallback.Register();
      return Task.CompletedTask;
    }

    private async void CallbackStatusChanged(object sender, VpnStatusChangedEventArgs e)
    {
      // Each status event is handled fully, covering split tunneling, analytics and leak fixing,
      // before the next one starts. The release in finally keeps a failure from blocking later
      // events.
      await this._statusChangedLock.WaitAsync();
      try
      {
        // Runs for every status, including those the state check below skips.
        this.ApplySplitTunneling(e.Status, this._lastMainAdapterInfo);
        if (e.Status.State == VpnState.Connected)
        {
          // Connect time is measured from the manager's ConnectionStartDate to this moment. It is
          // sent along with the manager's cancel duration, and both are tagged with the server
          // name and the VPN provider version.
          DateTime now = DateTime.UtcNow;
          await Task.Factory.StartNew(() => this._messagingBus.RaiseEvent<ConnectingTimeTrackNotification>(new ConnectingTimeTrackNotification(this._vpnConnectionManager.ConnectionCancelDuration.SafeLongToInt(), ConnectionTimeTrackType.CancelConnectionTime, AnalyticsParameters.FormatServerName(((VpnConnectionProxy) e.Status.Connection.Tag).DomainName), e.VPNProviderVersion)));
          await Task.Factory.StartNew(() => this._messagingBus.RaiseEvent<ConnectingTimeTrackNotification>(new ConnectingTimeTrackNotification((now - this._vpnConnectionManager.ConnectionStartDate).TotalMilisecondsRounded(), ConnectionTimeTrackType.VpnConnect, AnalyticsParameters.FormatServerName(((VpnConnectionProxy) e.Status.Connection.Tag).DomainName), e.VPNProviderVersion)));
        }
        // && binds tighter than ||, so this block runs for a supported state that differs from the
        // last one, or whenever ForceFixLeaks is set. For example, a second Connected without the
        // flag is skipped.
        if (this._vpnEventsCallback.IsStateSupported(e.Status.State) && e.Status.State != this._currentSupportedState || e.ForceFixLeaks)
        {
          // With ForceFixLeaks set, an unsupported state can be stored here too.
          this._currentSupportedState = e.Status.State;
          this._leakFixInProgress = true;
          System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();
          // FixLeaks runs synchronously inside the lock, using the config for the connection's
          // protocol and the current IPv6 mode. Its duration is only logged.
          this._leakGuard.FixLeaks(e.Status, this.GetVpnConfig(e.Status.Connection), await this._settings.GetIpv6EnableDisableMode(), e.ForceFixLeaks);
          sw.Stop();
          this._leakFixInProgress = false;
          this._logger.Info(string.Format("================ FIX LEAKS {0}", sw.ElapsedMilliseconds));
          // The connection timer changes only on states that pass the check above. The elapsed
          // time it returns goes to clients with the mapped state.
          this._vpnEventsCallback.CallStateChanged(this._mapper.Map(e, this.SetConnectionTimerState(e.Status.State)));
        }
      }
      finally
      {
        this._statusChangedLock.Release();
      }
    }

    /// <summary>
    /// Disconnecting and Disconnected disable split tunneling. Connecting only raises a
    /// notification with two coded setting flags and the app count. Connected turns it on when both
    /// the main adapter info from Connect and the VPN's assigned IP info exist; otherwise it
    /// reports the missing part through the bus, crash reporting and the log. Other states change
    /// nothing.
    /// </summary>
    private void ApplySplitTunneling(VpnStatus status, NetworkAdapterInformation lastMainAdapterInformation)
    {
      SplitTunnelingSettings splitTunnelingSettings = this._settings.GetSplitTunnelingSettings();
      switch (status.State)
      {
        case VpnState.Disconnecting:
        case VpnState.Disconnected:
          this._splitTunnelingService.DisableSplitTunneling();
          break;
        case VpnState.Connecting:
          this._messagingBus.RaiseEvent<SplitTunnelingOnConnectingNotification>(new SplitTunnelingOnConnectingNotification(splitTunnelingSettings.SplitTunnelingEnabled ? "991lpu648" : "128cfm446", splitTunnelingSettings.ServiceSplitTunnelingMode == ServiceSplitTunnelingMode.Internet ? "179nev821" : "912uxr733", splitTunnelingSettings.Apps.Count));
          break;
        case VpnState.Connected:
          if (lastMainAdapterInformation != null)
          {
            if (status.AssignedIpInformation != null)
            {
              this._splitTunnelingService.TurnOnSplitTunneling(status.AssignedIpInformation, lastMainAdapterInformation);
              break;
            }
            this._messagingBus.RaiseEvent<SplitTunnelingFailedToEnableNotification>(new SplitTunnelingFailedToEnableNotification(SplitTunnelingError.VpnAdapterInformationMissing, string.Empty));
            this._crashReporting.SendException(new SplitTunnelingException("Failed to get VPN adapter information. Splittunneling is disabled"), true, true);
            this._logger.Error("Failed to get VPN adapter information. SplitTunneling is disabled");
            break;
          }
          this._messagingBus.RaiseEvent<SplitTunnelingFailedToEnableNotification>(new SplitTunnelingFailedToEnableNotification(SplitTunnelingError.MainAdapterInformationMissing, string.Empty));
          this._crashReporting.SendException(new SplitTunnelingException("VpnConnectionManagerProxy does not have main adapter information. Splittunneling is disabled"), true, true);
          this._logger.Error("VpnConnectionManagerProxy does not have main adapter information. SplitTunneling is disabled");
          break;
      }
    }

    private void CallbackErrorOccured(object sender, VpnErrorOccuredEventArgs e)
    {
      // Runs outside the status lock, so LeakFixInProgress shows whether a leak fix was underway
      // when the error arrived.
      VpnErrorOccuredArgsProxy vpnErrorOccuredArgsProxy = this._mapper.Map(e, this._establishedConnectionStopwatch.Elapsed);
      vpnErrorOccuredArgsProxy.LeakFixInProgress = this._leakFixInProgress;
      vpnErrorOccuredArgsProxy.Log = e.ManagerError.Log;
      this._vpnEventsCallback.CallErrorOccured(vpnErrorOccuredArgsProxy);
    }

    private void CallbackVpnReconnectOnErrorOccurred(
      object sender,
      VpnReconnectOnErrorOccurredEventArgs e)
    {
      VpnReconnectOnErrorOccurredEventArgsProxy onErrorOccurredEventArgsProxy = this._mapper.Map(e);
      this._vpnEventsCallback.CallVpnReconnectOnErrorOccurred(onErrorOccurredEventArgsProxy);
    }

    private IVpnConfig GetVpnConfig(VpnConnection connection)
    {
      // Relies on Tag being the VpnConnectionProxy set in Connect; any other Tag fails the cast.
      return this._vpnConfigResolver(((VpnConnectionProxy) connection.Tag).VpnProtocol);
    }

    /// <summary>
    /// Returns the time to report and updates the stopwatch. Disconnected returns the elapsed time
    /// and resets it to zero. Connected restarts it and returns zero. Connecting returns the
    /// elapsed time and stops it without resetting. Other states return zero. For example, after 90
    /// s connected, Disconnected reports 90 s and clears the timer.
    /// </summary>
    private TimeSpan SetConnectionTimerState(VpnState state)
    {
      TimeSpan elapsed = TimeSpan.Zero;
      switch (state)
      {
        case VpnState.Disconnected:
          elapsed = this._establishedConnectionStopwatch.Elapsed;
          this._establishedConnectionStopwatch.Reset();
          break;
        case VpnState.Connected:
          this._establishedConnectionStopwatch.Restart();
          break;
        case VpnState.Connecting:
          elapsed = this._establishedConnectionStopwatch.Elapsed;
          this._establishedConnectionStopwatch.Stop();
          break;
      }
      return elapsed;
    }
  }
}
