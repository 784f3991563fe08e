/*
 * Stores and applies the VPN technology setting. The kill-switch settings manager's whitelisted
 * adapter is set to the adapter description from the technology's VPN config. When the technology
 * changes, the connection manager may also be switched.
 */
using System;
using System.Threading.Tasks;
using LorbeRel.Core.Abstract.Log.Logging;
using LorbeRel.Core.Interfaces.Vpn;
using LorbeRel.Core.Vpn;
using LorbeRel.Service.InternetKillSwitch;
using LorbeRel.Service.Settings;

namespace LorbeRel.Service.VpnInitializer
{
  public class VpnTechnologySettingsManager
  {
    private readonly ISettingsManager _settingsManager;
    private readonly InternetKillSwitchSettingsManager _internetKillSwitchSettingsManager;
    private readonly ILog _log = LogProvider.GetCurrentClassLogger();
    private readonly Func<VpnTechnology, IVpnConfig> _vpnConfigResolver;
    private readonly VpnInitializerByTechnology _vpnInitializerByTechnology;

    public VpnTechnologySettingsManager(
      VpnInitializerByTechnology vpnInitializerByTechnology,
      ISettingsManager settingsManager,
      InternetKillSwitchSettingsManager internetKillSwitchSettingsManager,
      Func<VpnTechnology, IVpnConfig> vpnConfigResolver)
    {
      this._vpnInitializerByTechnology = vpnInitializerByTechnology;
      this._settingsManager = settingsManager;
      this._internetKillSwitchSettingsManager = internetKillSwitchSettingsManager;
      this._vpnConfigResolver = vpnConfigResolver;
    }

    /// <summary>
    /// Re-applies only the adapter whitelist for the stored technology; the connection manager is
    /// not switched here.
    /// </summary>
    public void ApplyPreferences() => this.InitializeVpnByTechnology(this._settingsManager.GetVpnTechnology());

    public async Task SetVpnTechnology(VpnTechnology vpnTechnology)
    {
      // Choosing the current technology does nothing, not even the whitelist update.
      if (vpnTechnology == this._settingsManager.GetVpnTechnology())
        return;
      this._settingsManager.SetVpnTechnology(vpnTechnology);
      // The connection manager is switched only when the initialize-all-adapters setting is off.
      // The whitelist is updated in both cases, after the new setting has been saved.
      if (!await this._settingsManager.GetInitializeAllAdapters())
        await this._vpnInitializerByTechnology.Initialize(vpnTechnology);
      this.InitializeVpnByTechnology(vpnTechnology);
    }

    private void InitializeVpnByTechnology(VpnTechnology vpnTechnology)
    {
      this._log.Info(string.Format("Initializing VPN settings for {0}", vpnTechnology));
      this._internetKillSwitchSettingsManager.ChangeWhitelistedAdapter(this._vpnConfigResolver(vpnTechnology).AdapterDescription);
    }
  }
}
