/*
 * Switches the VPN connection manager to the implementation for a chosen VPN technology by passing
 * the technology's description string to UpdateActiveVpnConnectionManager and returning its task.
 */
using System.Threading.Tasks;
using Liberation.Vpn.VPN;
using LorbeRel.Core.Extensions;
using LorbeRel.Core.Vpn;

namespace LorbeRel.Service.VpnInitializer
{
  public class VpnInitializerByTechnology
  {
    private readonly VpnConnectionManager _vpnConnectionManager;

    public VpnInitializerByTechnology(VpnConnectionManager vpnConnectionManager)
    {
      this._vpnConnectionManager = vpnConnectionManager;
    }

    public Task Initialize(VpnTechnology vpnTechnology)
    {
      return this._vpnConnectionManager.UpdateActiveVpnConnectionManager(vpnTechnology.GetDescription());
    }
  }
}
