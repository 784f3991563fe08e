/*
 * Maps the service's settings section in the configuration file onto typed properties. Each
 * property reads and writes the base class's property bag under its attribute name. Five
 * collections hold the kill switch apps, the internet kill switch whitelist, the split tunneling
 * apps, the periodic task times and the per-user proxy settings. The remaining properties are
 * flags, a split tunneling mode, a VPN technology and an update channel. Attributes that declare a
 * DefaultValue read as that value when absent.
 */
using System.Configuration;
using LorbeRel.Core.SplitTunneling;
using LorbeRel.Core.Vpn;

namespace LorbeRel.Service.Settings.Storage.Configuration;

internal class ServiceConfigurationSection : ConfigurationSection
{
    [ConfigurationProperty("killSwitchApps", IsRequired = false, IsDefaultCollection = true)]
    public KillSwitchAppsCollection KillSwitchApps
    {
        // Returns the collection object held by the section, so Add and Clear on it change what
        // the section holds.
        get => (KillSwitchAppsCollection)this["killSwitchApps"];
        set => this["killSwitchApps"] = value;
    }
        
    [ConfigurationProperty("isKillSwitchEnabled", IsRequired = true)]
    public bool IsKillSwitchEnabled
    {
        // Required, so reading a section that lacks this attribute raises a configuration error.
        get => (bool)this["isKillSwitchEnabled"];
        set => this["isKillSwitchEnabled"] = value;
    }

    [ConfigurationProperty("isInternetKillSwitchEnabled", IsRequired = true)]
    public bool IsInternetKillSwitchEnabled
    {
        get => (bool)this["isInternetKillSwitchEnabled"];
        set => this["isInternetKillSwitchEnabled"] = value;
    }
    
    [ConfigurationProperty("internetKillSwitchWhitelistApps", IsRequired = false, IsDefaultCollection = true)]
    public InternetKillSwitchWhitelistAppsCollection InternetKillSwitchWhitelistApps
    {
        get => (InternetKillSwitchWhitelistAppsCollection)this["internetKillSwitchWhitelistApps"];
        set => this["internetKillSwitchWhitelistApps"] = value;
    }
    
    [ConfigurationProperty("splitTunnelingEnabled", DefaultValue = false)]
    public bool SplitTunnelingEnabled
    {
        // An absent attribute reads as false, so split tunneling is off unless the section stores
        // otherwise.
        get => (bool)this["splitTunnelingEnabled"];
        set => this["splitTunnelingEnabled"] = value;
    }

    [ConfigurationProperty("serviceSplitTunnelingMode", DefaultValue = ServiceSplitTunnelingMode.Exception)]
    public ServiceSplitTunnelingMode ServiceSplitTunnelingMode
    {
        // An absent attribute reads as Exception, the same mode that
        // SplitTunnelingSettings.Default uses.
        get => (ServiceSplitTunnelingMode)this["serviceSplitTunnelingMode"];
        set => this["serviceSplitTunnelingMode"] = value;
    }
    
    [ConfigurationProperty("splitTunnelingApps", IsRequired = false, IsDefaultCollection = true)]
    public SplitTunnelingAppCollection SplitTunnelingApps
    {
        get => (SplitTunnelingAppCollection)this["splitTunnelingApps"];
        set => this["splitTunnelingApps"] = value;
    }
    
    [ConfigurationProperty("periodicTasksTimesCollection", IsRequired = false, IsDefaultCollection = true)]
    public PeriodicTasksTimesCollection PeriodicTasksTimesCollection
    {
        get => (PeriodicTasksTimesCollection)this["periodicTasksTimesCollection"];
        set => this["periodicTasksTimesCollection"] = value;
    }
    
    [ConfigurationProperty("isLocalNetworkBlockEnabled", IsRequired = true, DefaultValue = false)]
    public bool IsLocalNetworkBlockEnabled
    {
        get => (bool)this["isLocalNetworkBlockEnabled"];
        set => this["isLocalNetworkBlockEnabled"] = value;
    }
    
    /// <summary>
    /// An absent attribute reads as VpnTechnologyExtensions.DefaultVpnTechnology.
    /// </summary>
    [ConfigurationProperty("vpnTechnology", DefaultValue = VpnTechnology.MelranexLynx)]
    public VpnTechnology VpnTechnology
    {
        get => (VpnTechnology)this["vpnTechnology"];
        set => this["vpnTechnology"] = value;
    }

    [ConfigurationProperty("canSendAnonymousData", DefaultValue = true)]
    public bool CanSendAnonymousData
    {
        // Defaults to true when absent, so anonymous data sending is on for sections that never
        // stored the flag.
        get => (bool)this["canSendAnonymousData"];
        set => this["canSendAnonymousData"] = value;
    }

    [ConfigurationProperty("updateChannel", DefaultValue = "default")]
    public string UpdateChannel
    {
        // An absent attribute reads as the string default, whereas ServiceSettings.UpdateChannel
        // starts as null.
        get => (string)this["updateChannel"];
        set => this["updateChannel"] = value;
    }

    [ConfigurationProperty("usersProxySettings", IsRequired = false, IsDefaultCollection = true)]
    public UserProxySettingStoreCollection UsersProxySettings
    {
        get => (UserProxySettingStoreCollection)this["usersProxySettings"];
        set => this["usersProxySettings"] = value;
    }
}
