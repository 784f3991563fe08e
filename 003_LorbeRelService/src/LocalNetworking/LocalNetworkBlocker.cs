/*
 * Turns the firewall's local-network access on or off. It first asks the firewall for its current
 * state and makes the change only when the state differs, so repeated Block or Unblock calls do
 * nothing.
 */
using Liberation.Native.Firewall.Net;

namespace LorbeRel.Service.LocalNetworking;

public class LocalNetworkBlocker
{
    private readonly Firewall _firewall;

    public LocalNetworkBlocker(Firewall firewall)
    {
        this._firewall = firewall;
    }

    public void Block()
    {
        if (this._firewall.IsLocalNetworkEnabled())
        {
            this._firewall.DisableLocalNetwork();
        }
    }

    public void Unblock()
    {
        if (!this._firewall.IsLocalNetworkEnabled())
        {
            this._firewall.EnableLocalNetwork();
        }
    }
}
