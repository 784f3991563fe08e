/*
 * Drives the split-tunneling driver from stored settings and the latest VPN and physical adapter
 * addresses. TurnOnSplitTunneling caches both sets of addresses and enables the driver unless the
 * mode is Off. SetSplitTunnelingSettings saves new settings and reapplies them at once while both
 * cached values are present. DisableSplitTunneling clears the adapter cache and turns the driver
 * off. _currentSplitTunnelingStatus records the last applied mode, so disabling is skipped when
 * nothing is on. Failures are not rethrown: each path raises a failure notification with its own
 * error kind, sends a crash report and logs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Liberation.Diagnostics.Core;
using Liberation.SplitTunneling;
using Liberation.SplitTunneling.Models;
using Liberation.SplitTunneling.Wrapper;
using Liberation.Vpn.VPN;
using LorbeRel.Core.Abstract.Log.Logging;
using LorbeRel.Core.Assembly;
using LorbeRel.Core.Interfaces.Bus;
using LorbeRel.Core.Interfaces.ErrorHandling;
using LorbeRel.Core.Interfaces.Resiliency;
using LorbeRel.Core.Interfaces.WindowsRegistry;
using LorbeRel.Core.Models.NetworkAdapter;
using LorbeRel.Core.Models.Notifications.Settings;
using LorbeRel.Core.SplitTunneling;
using LorbeRel.Service.Settings;
using LorbeRel.Service.Settings.Models;
using LorbeRel.Service.VpnService;
using AppInfo = Liberation.SplitTunneling.Models.AppInfo;
using AppType = Liberation.SplitTunneling.Models.AppType;
using SplitTunnelingSettings = LorbeRel.Service.Settings.Models.SplitTunnelingSettings;

namespace LorbeRel.Service.SplitTunneling;

public class SplitTunnelingService
{
    private readonly ILog _logger = LogProvider.GetCurrentClassLogger();

    private readonly SettingsManager _settings;

    private readonly ISplitTunnelingManager _splitTunnelingManager;

    private readonly ProxyContractsMapper _mapper;

    private readonly IMessagingBus _messagingBus;

    private readonly IServiceInformationProvider _serviceInformationProvider;

    private readonly ICrashReporting _crashReporting;

    private readonly IRegistryFacade _registryFacade;

    /// <summary>
    /// Both this and _mainAdapterInfoLatest must be non-null for SetSplitTunnelingSettings to
    /// reapply. DisableSplitTunneling clears only the adapter value, which is enough to stop
    /// reapplying.
    /// </summary>
    private AssignedIpInformation? _assignedIpInformationLatest;

    private NetworkAdapterInformation? _mainAdapterInfoLatest;

    /// <summary>
    /// Set on every settings change, so passing null clears it. GetIncludedApps adds it only in
    /// Inverted mode.
    /// </summary>
    private string? _currentRunningClientApp;

    /// <summary>
    /// The mode last applied to the driver. It becomes Off when the settings are off, when enabling
    /// fails, or when an empty app list turns the driver off. It takes the settings' mode after a
    /// successful enable.
    /// </summary>
    private ServiceSplitTunnelingMode _currentSplitTunnelingStatus;

    private const string DnsCacheServiceName = "Dnscache";

    public SplitTunnelingService(SettingsManager settings, ISplitTunnelingManager splitTunnelingManager, ProxyContractsMapper mapper, ICrashReporting crashReporting, IMessagingBus messagingBus, IRegistryFacade registryFacade, IServiceInformationProvider serviceInformationProvider)
    {
        this._settings = settings;
        this._splitTunnelingManager = splitTunnelingManager;
        this._mapper = mapper;
        this._messagingBus = messagingBus;
        this._serviceInformationProvider = serviceInformationProvider;
        this._crashReporting = crashReporting;
        this._registryFacade = registryFacade;
    }

    /// <summary>
    /// Settings are saved before reapplying because EnableSplitTunneling reads them back from the
    /// settings manager rather than using this argument. Without cached addresses, the saved
    /// settings wait for the next TurnOnSplitTunneling.
    /// </summary>
    public void SetSplitTunnelingSettings(SplitTunnelingSettings settings, string? currentRunningClientApp = null)
    {
        LogExtensions.Info(this._logger, "Setting SplitTunneling settings");
        this._currentRunningClientApp = currentRunningClientApp;
        this._settings.SetSplitTunnelingSettings(settings);
        if (this._assignedIpInformationLatest != null && this._mainAdapterInfoLatest != null)
        {
            this.ReapplySplitTunneling();
        }
    }

    /// <summary>
    /// GetVersion serves as a probe. An NDivertException from it reports the driver as not
    /// installed, and any other exception reports the service as not running. Each failure also
    /// raises a notification and sends a crash report. A successful call returns Available.
    /// </summary>
    public SplitTunnelingStatus GetSplitTunnelingStatus()
    {
        try
        {
            this._splitTunnelingManager.GetVersion();
            return this.GetSplitTunnelingStatusRelatedToDnsService();
        }
        catch (NDivertException ex)
        {
            this._messagingBus.RaiseEvent(new SplitTunnelingFailedToEnableNotification(SplitTunnelingError.DriverNotInstalled, ex.Message));
            this._crashReporting.SendException(new SplitTunnelingException("SplitTunneling driver is not installed", ex));
            LogExtensions.ErrorException(this._logger, "SplitTunneling driver is not installed", ex);
            return SplitTunnelingStatus.DriverNotInstalled;
        }
        catch (Exception ex)
        {
            this._messagingBus.RaiseEvent(new SplitTunnelingFailedToEnableNotification(SplitTunnelingError.ServiceNotRunning, ex.Message));
            this._crashReporting.SendException(new SplitTunnelingException("Service is not running", ex));
            LogExtensions.ErrorException(this._logger, "Service is not running", ex);
            return SplitTunnelingStatus.ServiceIsNotRunning;
        }
    }

    /// <summary>
    /// The addresses are cached before the mode check, so a later settings change can still reapply
    /// even if the mode was Off at connect.
    /// </summary>
    public void TurnOnSplitTunneling(AssignedIpInformation assignedIpInformation, NetworkAdapterInformation lastMainAdapterInfo)
    {
        this._assignedIpInformationLatest = assignedIpInformation;
        this._mainAdapterInfoLatest = lastMainAdapterInfo;
        if (this._settings.GetSplitTunnelingSettings().ServiceSplitTunnelingMode == ServiceSplitTunnelingMode.Off)
        {
            this._currentSplitTunnelingStatus = ServiceSplitTunnelingMode.Off;
            LogExtensions.Info(this._logger, "SplitTunneling was not turned on, because SplitTunnelingMode is Off");
            return;
        }
        try
        {
            LogExtensions.Info(this._logger, "Enabling SplitTunneling");
            this.EnableSplitTunneling(assignedIpInformation, lastMainAdapterInfo);
        }
        catch (Exception ex)
        {
            this._currentSplitTunnelingStatus = ServiceSplitTunnelingMode.Off;
            this._messagingBus.RaiseEvent(new SplitTunnelingFailedToEnableNotification(SplitTunnelingError.SettingsInvalid, ex.Message));
            this._crashReporting.SendException(new SplitTunnelingException("Failed to enable splittunneling", ex));
            LogExtensions.ErrorException(this._logger, "Failed to enable SplitTunneling", ex);
        }
    }

    private SplitTunnelingStatus GetSplitTunnelingStatusRelatedToDnsService()
    {
        return SplitTunnelingStatus.Available;
    }

    /// <summary>
    /// Uses the cached addresses, which the caller has checked are non-null. A failure is reported
    /// as InternalError and, unlike in TurnOnSplitTunneling, leaves _currentSplitTunnelingStatus as
    /// it was.
    /// </summary>
    private void ReapplySplitTunneling()
    {
        try
        {
            LogExtensions.Info(this._logger, "Reapplying SplitTunneling");
            this.EnableSplitTunneling(this._assignedIpInformationLatest, this._mainAdapterInfoLatest);
        }
        catch (Exception ex)
        {
            this._messagingBus.RaiseEvent(new SplitTunnelingFailedToEnableNotification(SplitTunnelingError.InternalError, ex.Message));
            this._crashReporting.SendException(new SplitTunnelingException("Failed to reapply splittunneling", ex));
            LogExtensions.ErrorException(this._logger, "Failed to reapply SplitTunneling", ex);
        }
    }

    /// <summary>
    /// The adapter cache is cleared first and whatever happens next, so settings changed after this
    /// call are saved but not applied. The driver is called only when the recorded mode is not Off.
    /// </summary>
    public void DisableSplitTunneling()
    {
        this._mainAdapterInfoLatest = null;
        try
        {
            if (this._currentSplitTunnelingStatus != ServiceSplitTunnelingMode.Off)
            {
                LogExtensions.Info(this._logger, "Disabling SplitTunneling");
                this._splitTunnelingManager.DisableSplitTunneling();
            }
        }
        catch (Exception ex)
        {
            this._messagingBus.RaiseEvent(new SplitTunnelingFailedToEnableNotification(SplitTunnelingError.InternalErrorOnDisable, ex.Message));
            this._crashReporting.SendException(new SplitTunnelingException("Failed to disable splittunneling", ex));
            LogExtensions.ErrorException(this._logger, "Failed to disable SplitTunneling", ex);
        }
    }

    private void EnableSplitTunneling(AssignedIpInformation assignedIpInformation, NetworkAdapterInformation lastMainAdapterInfo)
    {
        // Settings are read fresh, so both the connect path and the reapply path use the latest
        // saved mode and app list.
        SplitTunnelingSettings splitTunnelingSettings = this._settings.GetSplitTunnelingSettings();
        // An empty app list or mode Off turns split tunneling off instead of enabling the driver.
        if (splitTunnelingSettings.Apps.Count == 0 || splitTunnelingSettings.ServiceSplitTunnelingMode == ServiceSplitTunnelingMode.Off)
        {
            // The driver is told to disable only when something was applied. With the status
            // already Off, this branch only logs.
            if (this._currentSplitTunnelingStatus != ServiceSplitTunnelingMode.Off)
            {
                this._currentSplitTunnelingStatus = ServiceSplitTunnelingMode.Off;
                this._splitTunnelingManager.DisableSplitTunneling();
            }
            LogExtensions.Info(this._logger, "Split Tunneling disabled because dont have added apps");
        }
        else
        {
            // The VPN adapter's IPv4 and IPv6 addresses are paired here. The physical pair below
            // comes from the adapter info cached at connect.
            IpAddressConfiguration vpnAdapterIpAddress = new IpAddressConfiguration(assignedIpInformation.Ipv4IpAddress, assignedIpInformation.Ipv6IpAddress);
            LogExtensions.Info(this._logger, "VPN adapter information: " + assignedIpInformation.Ipv4IpAddress + " " + assignedIpInformation.Ipv6IpAddress);
            IpAddressConfiguration physicalNetworkAdapter = new IpAddressConfiguration(lastMainAdapterInfo.Ipv4Address, lastMainAdapterInfo.Ipv6Address);
            Liberation.SplitTunneling.Models.SplitTunnelingSettings settings = new Liberation.SplitTunneling.Models.SplitTunnelingSettings(splitTunnelingSettings.ServiceSplitTunnelingMode, this.GetIncludedApps(splitTunnelingSettings), physicalNetworkAdapter, vpnAdapterIpAddress, null, 32000);
            this._splitTunnelingManager.EnableSplitTunneling(settings);
            // The status changes only after the driver call returns, so a throw keeps the previous
            // value.
            this._currentSplitTunnelingStatus = splitTunnelingSettings.ServiceSplitTunnelingMode;
            LogExtensions.Info(this._logger, "SplitTunneling enabled successfully");
        }
    }

    /// <summary>
    /// Each stored app is turned into the library's AppInfo, with its type converted by the mapper.
    /// Inverted mode also adds the executable at SandboxAssembliesCache.ExecutablePath, the svchost
    /// DnsClient entry in the NetworkService group, and the client app when one is set. For
    /// example, two stored apps give five entries with a client path and four without. Other modes
    /// use the stored apps alone.
    /// </summary>
    private IEnumerable<AppInfo> GetIncludedApps(SplitTunnelingSettings serviceSettings)
    {
        List<AppInfo> apps = serviceSettings.Apps.Select((Settings.Models.AppInfo s) => new AppInfo(s.Path, s.Name, s.StartupArgs, this._mapper.Map(s.AppType))).ToList();
        if (serviceSettings.ServiceSplitTunnelingMode == ServiceSplitTunnelingMode.Inverted)
        {
            apps.Add(this.CreateAppInfoFromFilePath(SandboxAssembliesCache.ExecutablePath));
            apps.Add(new AppInfo("C:\\Windows\\system32\\svchost.exe", "DnsClient", "-k NetworkService", AppType.NetworkService));
            if (!string.IsNullOrEmpty(this._currentRunningClientApp))
            {
                apps.Add(this.CreateAppInfoFromFilePath(this._currentRunningClientApp));
            }
        }
        return apps;
    }

    /// <summary>
    /// The name is the file name with its extension and the startup args are null. For example,
    /// C:\App\client.exe gives the name client.exe.
    /// </summary>
    private AppInfo CreateAppInfoFromFilePath(string filePath)
    {
        return new AppInfo(filePath, Path.GetFileName(filePath), null, AppType.Win32Application);
    }

    private void UpdateDnsCacheServiceRegistry(bool splitTunnelingEnabled)
    {
        if (splitTunnelingEnabled)
        {
            this._registryFacade.DisableDnsCacheService();
        }
        else
        {
            this._registryFacade.EnableDnsCacheService();
        }
    }
}
