// Stand-in for the Liberation VPN engine (Liberation.Vpn.VPN.VpnConnectionManager): no tunnel is made;
// it moves through Connecting -> Connected and Disconnecting -> Disconnected and raises StatusChanged,
// so the service's own logic runs on it.
using System;
using System.Net;
using System.Threading.Tasks;

namespace Liberation.Vpn.VPN
{
    public class VpnConnectionManager : IVpnConnectionManager
    {
        private const string ProviderVersion = "stand-in";
        private readonly object _lock = new object();

        public event EventHandler<VpnStatusChangedEventArgs> StatusChanged;

        public event EventHandler<VpnErrorOccuredEventArgs> ErrorOccured;

        public event EventHandler<VpnReconnectOnErrorOccurredEventArgs> VpnReconnectOnErrorOccurred;

        public event EventHandler<VpnAnalyticsEventArgs> AnalyticsEventRaised;

        public event EventHandler<InitializeFinishedEventArgs> NordlynxInitializeFinished;

        public VpnStatus VpnStatus { get; private set; } = new VpnStatus(VpnState.Disconnected, null);

        public string ActiveTechnology { get; private set; }

        public DateTime ConnectionStartDate { get; private set; }

        public long ConnectionCancelDuration { get; private set; }

        public Task UpdateActiveVpnConnectionManager(string technology)
        {
            ActiveTechnology = technology;
            AnalyticsEventRaised?.Invoke(this, new VpnAnalyticsEventArgs(LiberationVpnAnalyticsEventType.InitializeWait, technology));
            NordlynxInitializeFinished?.Invoke(this, new InitializeFinishedEventArgs(technology));
            return Task.CompletedTask;
        }

        public Task Connect(VpnConnection connection)
        {
            if (string.IsNullOrWhiteSpace(connection.Config))
            {
                var error = new VpnManagerError(VpnErrorType.ConfigurationInvalid, "Empty VPN configuration");
                SetStatus(new VpnStatus(VpnState.Error, connection));
                ErrorOccured?.Invoke(this, new VpnErrorOccuredEventArgs(error, connection, VpnState.Error, ProviderVersion));
                return Task.CompletedTask;
            }

            ConnectionStartDate = DateTime.UtcNow;
            AnalyticsEventRaised?.Invoke(this, new VpnAnalyticsEventArgs(LiberationVpnAnalyticsEventType.ConnectionStep, "connecting"));
            SetStatus(new VpnStatus(VpnState.Connecting, connection));
            SetStatus(new VpnStatus(VpnState.Connected, connection,
                new AssignedIpInformation(IPAddress.Parse("10.5.0.2"), IPAddress.IPv6Loopback)));
            return Task.CompletedTask;
        }

        public Task Disconnect()
        {
            var connection = VpnStatus.Connection;
            if (VpnStatus.State == VpnState.Disconnected)
            {
                return Task.CompletedTask;
            }

            SetStatus(new VpnStatus(VpnState.Disconnecting, connection));
            SetStatus(new VpnStatus(VpnState.Disconnected, connection));
            return Task.CompletedTask;
        }

        public Task DeinitializeAdapters()
        {
            AnalyticsEventRaised?.Invoke(this, new VpnAnalyticsEventArgs(LiberationVpnAnalyticsEventType.AdapterCleaned, ActiveTechnology));
            return Task.CompletedTask;
        }

        private void SetStatus(VpnStatus status)
        {
            lock (_lock)
            {
                VpnStatus = status;
            }

            StatusChanged?.Invoke(this, new VpnStatusChangedEventArgs(status, ProviderVersion));
        }
    }
}
