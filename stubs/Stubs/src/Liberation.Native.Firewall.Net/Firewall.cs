// Stand-in for the Liberation firewall (Liberation.Native.Firewall.Net.Firewall, a Windows Filtering
// Platform driver): it changes no network rules, it keeps the state its callers set and read.
using System;
using System.Collections.Generic;

namespace Liberation.Native.Firewall.Net
{
    public class Firewall
    {
        private readonly Action<string> _log;
        private readonly object _lock = new object();

        public Firewall(FeatureIdentity firewall, FeatureIdentity killSwitch, FeatureIdentity localNetwork,
            FeatureIdentity dhcp, FeatureIdentity leakProtection, FeatureIdentity interfacesLeakProtection,
            FeatureIdentity windowsFirewall, string serviceExecutablePath, Action<string> log)
        {
            _log = log ?? (_ => { });
            ServiceExecutablePath = serviceExecutablePath;
        }

        public string ServiceExecutablePath { get; }

        public bool InternetEnabled { get; private set; } = true;

        public bool LocalNetworkEnabled { get; private set; } = true;

        public bool LeakProtectionEnabled { get; private set; }

        public IReadOnlyList<string> WhitelistedApps { get; private set; } = new List<string>();

        public string WhitelistedInterface { get; private set; }

        public string LeakProtectionServerIp { get; private set; }

        public bool IsInternetEnabled()
        {
            lock (_lock)
            {
                return InternetEnabled;
            }
        }

        public void DisableInternet(List<string> appsToWhitelist, string whitelistedInterface)
        {
            lock (_lock)
            {
                InternetEnabled = false;
                WhitelistedApps = new List<string>(appsToWhitelist);
                WhitelistedInterface = whitelistedInterface;
            }

            _log($"Firewall: internet blocked except {whitelistedInterface} and {appsToWhitelist.Count} apps");
        }

        public void EnableInternet()
        {
            lock (_lock)
            {
                InternetEnabled = true;
                WhitelistedApps = new List<string>();
                WhitelistedInterface = null;
            }

            _log("Firewall: internet allowed");
        }

        public bool IsLocalNetworkEnabled()
        {
            lock (_lock)
            {
                return LocalNetworkEnabled;
            }
        }

        public void DisableLocalNetwork()
        {
            lock (_lock)
            {
                LocalNetworkEnabled = false;
            }

            _log("Firewall: local network blocked");
        }

        public void EnableLocalNetwork()
        {
            lock (_lock)
            {
                LocalNetworkEnabled = true;
            }

            _log("Firewall: local network allowed");
        }

        public void EnableLeakProtection(string serverIp, string adapterDescription)
        {
            lock (_lock)
            {
                LeakProtectionEnabled = true;
                LeakProtectionServerIp = serverIp;
            }

            _log($"Firewall: leak protection on for {serverIp} over {adapterDescription}");
        }

        public void DisableLeakProtection()
        {
            lock (_lock)
            {
                LeakProtectionEnabled = false;
                LeakProtectionServerIp = null;
            }

            _log("Firewall: leak protection off");
        }
    }
}
