/*
 * Thin guard around the native firewall that skips redundant calls, based on whether the internet
 * is currently enabled.
 */
namespace LorbeRel.Service.InternetKillSwitch
{
    using System.Collections.Generic;
    using System.Linq;
    using Liberation.Native.Firewall.Net;

    public class FirewallInternetKillSwitch
    {
        private readonly Firewall _firewall;

        public FirewallInternetKillSwitch(Firewall firewall)
        {
            _firewall = firewall;
        }

        public void DisableInternet(IEnumerable<string> appsToWhitelist, string whitelistedInterface, bool forceUpdateKillSwitch)
        {
            // Blocking is skipped when the firewall already blocks, unless forced, so a changed
            // whitelist or adapter is applied only when forceUpdateKillSwitch is true.
            if (_firewall.IsInternetEnabled() || forceUpdateKillSwitch)
            {    
                _firewall.DisableInternet(appsToWhitelist.ToList(), whitelistedInterface);
            }
        }

        public void EnableInternet()
        {
            // Already enabled means nothing to undo, so the firewall is not called.
            if (_firewall.IsInternetEnabled())
            {
                return;
            }

            _firewall.EnableInternet();
        }
    }
}
