/*
 * Mutable root object that gathers the service-level settings. Each property starts with a usable
 * value rather than null, except UpdateChannel.
 */
using System;
using System.Collections.Generic;
using LorbeRel.Core.Vpn;

namespace LorbeRel.Service.Settings.Models;

public class ServiceSettings
{
    public KillSwitchSettings KillSwitchSettings { get; set; } = Settings.Models.KillSwitchSettings.Default;

    public InternetKillSwitchSettings InternetKillSwitchSettings { get; set; } = Settings.Models.InternetKillSwitchSettings.Default;

    public SplitTunnelingSettings SplitTunnelingSettings { get; set; } = Settings.Models.SplitTunnelingSettings.Default;

    public IDictionary<Guid, DateTime> PeriodicTasksTimes { get; set; } = new Dictionary<Guid, DateTime>();

    public bool IsLocalNetworkBlockEnabled { get; set; }

    public VpnTechnology VpnTechnology { get; set; } = VpnTechnologyExtensions.DefaultVpnTechnology;
    
    /// <summary>
    /// Defaults to true, matching the canSendAnonymousData attribute default in
    /// ServiceConfigurationSection.
    /// </summary>
    public bool CanSendAnonymousData { get; set; } = true;
    
    public string UpdateChannel { get; set; }

    /// <summary>
    /// Starts with an empty array, so code reading UserProxies sees zero entries instead of null.
    /// </summary>
    public UsersProxyStoreContainer UsersProxyStoreContainer { get; set; } = new (Array.Empty<UserProxy>());
}
