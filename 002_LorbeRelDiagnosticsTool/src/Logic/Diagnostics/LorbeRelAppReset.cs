/*
 * Runs a full reset of the app in a fixed order. It ends the app and OpenVPN processes, stops the
 * service, wipes the app's local data folder and resets threat protection. It then starts the
 * service, installing it from its executable if absent, and finally the app. All names and paths
 * arrive through the constructor, and the work is delegated to AppReset, ServiceStarter,
 * ThreatProtectionReset and AppStarter.
 */
using Caliburn.Micro;
using System;
using System.IO;
using LorbeRel.DiagnosticsTool.Logic.Logging;

namespace LorbeRel.DiagnosticsTool.Logic.Diagnostics
{
    /// <summary>
    /// Stops the app, OpenVPN and the services, clears the app's data, then starts them again.
    /// </summary>
    public class LorbeRelAppReset
    {
        private readonly ILog _logger = LogProvider.GetCurrentClassLogger();
        private readonly AppReset _appReset;
        private readonly ThreatProtectionReset _threatProtectionReset;
        private readonly ServiceStarter _serviceStarter;
        private readonly AppStarter _appStarter;
        private readonly string _openVpnExeName;
        private readonly string _appExeLocation;
        private readonly string _appName;
        private readonly string _serviceName;
        private readonly string _serviceExeLocation;
        private readonly string _threatProtectionServiceName;

        public LorbeRelAppReset(AppReset appReset, ThreatProtectionReset threatProtectionReset, ServiceStarter serviceStarter,
            AppStarter appStarter, string openVpnExeName, string appExeLocation, string appName, string serviceName,
            string serviceExeLocation, string threatProtectionServiceName)
        {
            _appReset = appReset;
            _threatProtectionReset = threatProtectionReset;
            _serviceStarter = serviceStarter;
            _appStarter = appStarter;
            _openVpnExeName = openVpnExeName;
            _appExeLocation = appExeLocation;
            _appName = appName;
            _serviceName = serviceName;
            _serviceExeLocation = serviceExeLocation;
            _threatProtectionServiceName = threatProtectionServiceName;
        }

        /// <summary>
        /// An exception from any step ends the sequence there, so the later steps do not run.
        /// </summary>
        public void Reset()
        {
            _logger.Info("Resetting the app");
            // The processes are ended before their data is cleared, so no running instance keeps
            // writing into the folder.
            _appReset.StopProcesses(_appName, _openVpnExeName);
            _serviceStarter.Stop(_serviceName);
            // The data folder is named after _appName inside the local application data folder.
            // For example, an appName of LorbeRel gives %LOCALAPPDATA%\LorbeRel.
            _appReset.ClearData(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), _appName));
            _threatProtectionReset.Reset(_threatProtectionServiceName);
            // Passing the executable path lets ServiceStarter install the service when it is not
            // registered.
            _serviceStarter.Start(_serviceName, _serviceExeLocation);
            _appStarter.Start(_appExeLocation);
            _logger.Info("App reset finished");
        }
    }
}
