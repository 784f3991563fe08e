/*
 * Checks the state of the Windows service named in the code when the settings manager's
 * StartNordlwf returns true, and reports any state other than running to crash reporting. A
 * stopped service gets one start attempt, and the report then says whether the start succeeded. If
 * StartNordlwf returns false, nothing is checked.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LorbeRel.Core.Abstract.Log.Logging;
using LorbeRel.Core.Errors;
using LorbeRel.Core.Interfaces.ErrorHandling;
using LorbeRel.Service.Settings;

namespace LorbeRel.Service.HealthCheck
{
    public class DriverHealthCheck
    {
        private readonly ILog _logger = LogProvider.GetCurrentClassLogger();
        private readonly ICrashReporting _crashReporting;
        private readonly ISettingsManager _settingsManager;

        public DriverHealthCheck(
            ICrashReporting crashReporting, ISettingsManager settingsManager)
        {
            _crashReporting = crashReporting;
            _settingsManager = settingsManager;
        }

        public async Task NordlwfHealthCheck()
        {
            if (await _settingsManager.StartNordlwf())
            {
                string serviceName = "nordlwf";

                // For example, Stopped leads to a start attempt, NotExistent leads to a
                // not-installed report and Running leads to a silent return.
                var driverState = ServiceInstaller.GetServiceStatus(serviceName);

                switch (driverState)
                {
                    case ServiceState.Running:
                        return;
                    
                    case ServiceState.NotExistent:
                    case ServiceState.Unknown:
                        _crashReporting.SendException(new DriverUnavailableException("Driver not installed"), new Dictionary<string, object>
                        {
                            {"Driver", driverState}
                        }, true, true);
                        return;

                    case ServiceState.Stopped:
                        try
                        {
                            ServiceInstaller.StartService(serviceName);
                            // This report is sent on success too and records the pre-start state
                            // Stopped, so drivers that had to be started still appear in reports.
                            _crashReporting.SendException(new DriverUnavailableException("Driver started"), new Dictionary<string, object>
                            {
                                {"Driver", driverState}
                            }, true, true);
                        }
                        catch
                        {
                            _crashReporting.SendException(new DriverUnavailableException("Failed to start driver"), new Dictionary<string, object>
                            {
                                {"Driver", "Cannot be started"}
                            }, true, true);
                        }
                        return;

                    // Any other state is reported without a start attempt.
                    default:
                        _crashReporting.SendException(new DriverUnavailableException("Driver cannot be started"), new Dictionary<string, object>
                        {
                            {"Driver", driverState}
                        }, true, true);
                        break;
                }
            }
        }
    }
}
