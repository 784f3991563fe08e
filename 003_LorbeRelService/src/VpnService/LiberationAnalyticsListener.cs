/*
 * Forwards three kinds of analytics events from the VPN connection manager onto the messaging bus
 * as notifications. The constructor subscribes to the manager's event, so creating the listener is
 * enough to start forwarding. Each handled case carries the event's value into its notification
 * and raises it on a new task, so the event callback returns without waiting for bus handlers.
 * Every other analytics type falls through the switch and is ignored.
 */
using System.Threading.Tasks;
using Liberation.Vpn.VPN;
using LorbeRel.Core.Abstract.Log.Logging;
using LorbeRel.Core.Interfaces.Bus;
using LorbeRel.Core.Models.Notifications.Connection;
using LorbeRel.Core.Models.Notifications.Liberation;

namespace LorbeRel.Service.VpnService
{
    public class LiberationAnalyticsListener
    {
        private readonly IMessagingBus _messagingBus;
        private readonly ILog _logger = LogProvider.GetLogger("Program");

        public LiberationAnalyticsListener(
            VpnConnectionManager vpnConnectionManager,
            IMessagingBus messagingBus
        )
        {
            _messagingBus = messagingBus;
            vpnConnectionManager.AnalyticsEventRaised += CallbackAnalyticsRaised;
        }

        private void CallbackAnalyticsRaised(object sender, VpnAnalyticsEventArgs e)
        {
            switch (e.AnalyticsType)
            {
                case LiberationVpnAnalyticsEventType.AdapterCleaned:
                    // The started task is not awaited, so an exception from RaiseEvent stays in
                    // that task and never reaches the code that raised the analytics event.
                    Task.Factory.StartNew(
                        () => _messagingBus.RaiseEvent(new AdaptersCleanedNotification(e.Value))
                    );
                    break;
                case LiberationVpnAnalyticsEventType.InitializeWait:
                    Task.Factory.StartNew(
                        () => _messagingBus.RaiseEvent(new InitializeWaitNotification(e.Value))
                    );
                    break;
                case LiberationVpnAnalyticsEventType.ConnectionStep:
                    Task.Factory.StartNew(
                        () => _messagingBus.RaiseEvent(new ConnectionStepReachedNotification(e.Value))
                    );
                    break;
            }
        }
    }
}
