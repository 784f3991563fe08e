/*
 * Turns VPN leak protection on and off by pairing an IPv6 toggle with firewall leak-protection
 * rules. FixLeaks picks one of two IPv6 toggles. From the VPN state it then enables protection,
 * disables it, or disables and re-enables it when forced. Each step is timed. The milliseconds go
 * onto the messaging bus as connection-time notifications on separate tasks, tagged with the
 * server name from the connection's tag. Firewall and IPv6 calls run through SafeExecute with a
 * matching exception type.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using Liberation.Native.Firewall.Net;
using Liberation.Network;
using Liberation.Vpn.VPN;
using Melranex.Marshall.Core;
using Melranex.Marshall.IOCTL;
using LorbeRel.Core.Abstract.Log.Logging;
using LorbeRel.Core.Interfaces.Bus;
using LorbeRel.Core.Interfaces.ErrorHandling;
using LorbeRel.Core.Interfaces.Vpn;
using LorbeRel.Core.Models.Analytics;
using LorbeRel.Core.Models.Notifications;
using LorbeRel.Core.Models.Notifications.ConnectionTimeTracking;
using LorbeRel.Core.Models.VpnProxy;
using LorbeRel.Shared;

namespace LorbeRel.Service.Security;

public partial class LeakGuard
{
    private readonly Firewall _firewall;

    private readonly NetworkInterfaces _networkInterfaces;

    private readonly IMessagingBus _messagingBus;

    private readonly ICrashReporting _crasheporting;

    private readonly ILog _logger = LogProvider.GetLogger("Program");

    public LeakGuard(Firewall firewall, NetworkInterfaces networkInterfaces, IMessagingBus messagingBus, ICrashReporting crashReporting)
    {
        this._firewall = firewall;
        this._networkInterfaces = networkInterfaces;
        this._messagingBus = messagingBus;
        this._crasheporting = crashReporting;
    }

    /// <summary>
    /// forceFixLeaks counts only while the state is Connected or Connecting. In that case
    /// protection is torn down and rebuilt. Otherwise Connected enables protection, and
    /// Disconnected disables it only when SecondConnection is null. Any other state, such as
    /// Connecting without force, changes nothing.
    /// </summary>
    public void FixLeaks(VpnStatus status, IVpnConfig vpnConfig, bool useMelranexLwfDriver, bool forceFixLeaks = false)
    {
        // The action takes the wanted IPv6 state: EnableLeakProtection passes false and
        // DisableLeakProtection passes true.
        Action<bool> ipv6ToggleAction = (useMelranexLwfDriver ? new Action<bool>(MelranexLwfIpv6Toggle) : new Action<bool>(this.LiberationIpv6Toggle));
        if (forceFixLeaks && (status.State == VpnState.Connected || status.State == VpnState.Connecting))
        {
            // The notification is raised on another task, so the rebuild below does not wait for
            // bus handlers.
            Task.Factory.StartNew(() => this._messagingBus.RaiseEvent(new LeakProtectionNotification("810yeu872")));
            LogExtensions.Info(this._logger, "Forced fix leaks restart executing");
            this.DisableLeakProtection(ipv6ToggleAction, status);
            this.EnableLeakProtection(ipv6ToggleAction, status, vpnConfig);
        }
        else if (status.State == VpnState.Connected)
        {
            this.EnableLeakProtection(ipv6ToggleAction, status, vpnConfig);
        }
        else if (status.State == VpnState.Disconnected && status.SecondConnection == null)
        {
            this.DisableLeakProtection(ipv6ToggleAction, status);
        }
    }

    /// <summary>
    /// IPv6 is disabled only when there is no SecondConnection, but the firewall step runs in
    /// either case. The stopwatch is restarted after the IPv6 step, so the second notification
    /// always measures just the firewall call.
    /// </summary>
    private void EnableLeakProtection(Action<bool> ipv6ToggleAction, VpnStatus status, IVpnConfig vpnConfig)
    {
        Stopwatch sw = Stopwatch.StartNew();
        if (status.SecondConnection == null)
        {
            ipv6ToggleAction(false);
            sw.Stop();
            long ipv6disableDuration = sw.ElapsedMilliseconds;
            LogExtensions.Info(this._logger, $"====== IPv6 disabled {ipv6disableDuration}ms");
            sw = Stopwatch.StartNew();
            // The duration is copied into a local before sw is reused, because this lambda runs
            // later on another task.
            Task.Factory.StartNew(() => this._messagingBus.RaiseEvent(new ConnectingTimeTrackNotification(ipv6disableDuration.SafeLongToInt(), ConnectionTimeTrackType.Ipv6Disable, AnalyticsParameters.FormatServerName(((VpnConnectionProxy)status.Connection.Tag).DomainName))));
        }
        this.SafeExecute<FirewallException>(delegate
        {
            // The server IP comes from the VpnConnectionProxy in status.Connection.Tag and the
            // adapter from vpnConfig. The cast requires Tag to hold that type.
            this._firewall.EnableLeakProtection(((VpnConnectionProxy)status.Connection.Tag).ServerIp, vpnConfig.AdapterDescription);
        }, null);
        sw.Stop();
        // sw is read inside the lambda after sw.Stop and is not reassigned afterwards, so the
        // reported value is fixed.
        Task.Factory.StartNew(() => this._messagingBus.RaiseEvent(new ConnectingTimeTrackNotification(sw.ElapsedMilliseconds.SafeLongToInt(), ConnectionTimeTrackType.LeakProtectionEnabled, AnalyticsParameters.FormatServerName(((VpnConnectionProxy)status.Connection.Tag).DomainName))));
    }

    /// <summary>
    /// Runs the reverse order of enabling: IPv6 is switched back on first, then the firewall rules
    /// are removed, each timed and reported separately. Unlike enabling, the IPv6 step always runs.
    /// status.Connection.Tag is still read for the server name, so a disconnected status must still
    /// carry its connection.
    /// </summary>
    private void DisableLeakProtection(Action<bool> ipv6ToggleAction, VpnStatus status)
    {
        Stopwatch sw = Stopwatch.StartNew();
        ipv6ToggleAction(true);
        sw.Stop();
        long ipv6enableDuration = sw.ElapsedMilliseconds;
        LogExtensions.Info(this._logger, $"====== IPv6 enabled {ipv6enableDuration}ms");
        sw = Stopwatch.StartNew();
        Task.Factory.StartNew(() => this._messagingBus.RaiseEvent(new ConnectingTimeTrackNotification(ipv6enableDuration.SafeLongToInt(), ConnectionTimeTrackType.Ipv6Enable, AnalyticsParameters.FormatServerName(((VpnConnectionProxy)status.Connection.Tag).DomainName))));
        this.SafeExecute<FirewallException>(delegate
        {
            this._firewall.DisableLeakProtection();
        }, null);
        sw.Stop();
        Task.Factory.StartNew(() => this._messagingBus.RaiseEvent(new ConnectingTimeTrackNotification(sw.ElapsedMilliseconds.SafeLongToInt(), ConnectionTimeTrackType.LeakProtectionDisabled, AnalyticsParameters.FormatServerName(((VpnConnectionProxy)status.Connection.Tag).DomainName))));
    }

    private void ReportDetailedException(string methodInfoName, Exception ex)
    {
        ServiceState driverState = ServiceInstaller.GetServiceStatus("nordlwf");
        this._crasheporting.SendException(ex, new Dictionary<string, object> { {
                "Method",
                methodInfoName
            }, 
            {
                "Driver",
                driverState
            } });
    }

    /// <summary>
    /// Calls EnableIPV6 or DisableIPV6 on the network interfaces through SafeExecute with
    /// NetworkException and no second delegate.
    /// </summary>
    private void LiberationIpv6Toggle(bool enable)
    {
        LogExtensions.Info(this._logger, $"Calling {"LiberationIpv6Toggle"} with parameter \"{enable}\"");
        if (enable)
        {
            this.SafeExecute<NetworkException>(delegate
            {
                this._networkInterfaces.EnableIPV6();
            }, null);
        }
        else
        {
            this.SafeExecute<NetworkException>(delegate
            {
                this._networkInterfaces.DisableIPV6();
            }, null);
        }
    }

    /// <summary>
    /// Changes IPv6 through MelranexLwf.ChangeIPv6Status under SafeExecute with IOCTLException.
    /// LiberationIpv6Toggle, with the same flag, is passed as the second delegate.
    /// </summary>
    private void MelranexLwfIpv6Toggle(bool enable)
    {
        LogExtensions.Info(this._logger, $"Calling {"MelranexLwfIpv6Toggle"} with parameter \"{enable}\"");
        if (enable)
        {
            this.SafeExecute<IOCTLException>(delegate
            {
                MelranexLwf.ChangeIPv6Status(IPV6.Enable);
            }, delegate
            {
                this.LiberationIpv6Toggle(enable: true);
            });
        }
        else
        {
            this.SafeExecute<IOCTLException>(delegate
            {
                MelranexLwf.ChangeIPv6Status(IPV6.Disable);
            }, delegate
            {
                this.LiberationIpv6Toggle(enable: false);
            });
        }
    }
}
