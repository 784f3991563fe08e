/*
 * Controls Windows services by name through ServiceController, and each change waits up to 30
 * seconds for the target state. Stop does nothing when the service is absent or already stopped.
 * When the service is absent, Start installs it with sc.exe as an auto-start service if an
 * executable path is given and otherwise returns. It then starts the service unless it is already
 * running. Installed services are matched by name without regard to case.
 */
using Caliburn.Micro;
using System;
using System.Diagnostics;
using System.Linq;
using System.ServiceProcess;
using LorbeRel.DiagnosticsTool.Logic.Logging;

namespace LorbeRel.DiagnosticsTool.Logic.Diagnostics
{
    /// <summary>
    /// Stops and starts Windows services; a service that is not installed is installed from its
    /// executable before it starts.
    /// </summary>
    public class ServiceStarter
    {
        /// <summary>
        /// When this passes without the state being reached, WaitForStatus throws
        /// System.ServiceProcess.TimeoutException to the caller.
        /// </summary>
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);
        private readonly ILog _logger = LogProvider.GetCurrentClassLogger();

        public void Stop(string serviceName)
        {
            if (!IsInstalled(serviceName))
            {
                _logger.Info($"Service {serviceName} is not installed");
                return;
            }

            using (var service = new ServiceController(serviceName))
            {

                if (service.Status != ServiceControllerStatus.Stopped)
                {
                    _logger.Info($"Stopping service {serviceName}");
                    service.Stop();
                    service.WaitForStatus(ServiceControllerStatus.Stopped, Timeout);
                }
            }
        }

        public void Start(string serviceName, string serviceExeLocation = null)
        {
            if (!IsInstalled(serviceName))
            {
                if (serviceExeLocation == null)
                {
                    _logger.Info($"Service {serviceName} is not installed");
                    return;
                }

                Install(serviceName, serviceExeLocation);
            }

            using (var service = new ServiceController(serviceName))
            {

                if (service.Status != ServiceControllerStatus.Running)
                {
                    _logger.Info($"Starting service {serviceName}");
                    service.Start();
                    service.WaitForStatus(ServiceControllerStatus.Running, Timeout);
                }
            }
        }

        private void Install(string serviceName, string serviceExeLocation)
        {
            _logger.Info($"Installing service {serviceName} from {serviceExeLocation}");
            // sc.exe expects a space after each option's equals sign, as in binPath= and start=.
            // The quotes keep a name or path that contains spaces as one argument.
            using (var sc = Process.Start(new ProcessStartInfo("sc.exe", $"create \"{serviceName}\" binPath= \"{serviceExeLocation}\" start= auto")
                   {
                       UseShellExecute = false,
                       CreateNoWindow = true
                   }))
            {
                // Waiting for sc.exe to exit means the service is registered before the
                // ServiceController below opens it.
                sc?.WaitForExit();
            }
        }

        private static bool IsInstalled(string serviceName)
        {
            // Reads the full service list on every call. The comparison ignores case, so
            // lorberelservice matches LorbeRelService.
            return ServiceController.GetServices()
                .Any(s => string.Equals(s.ServiceName, serviceName, StringComparison.OrdinalIgnoreCase));
        }
    }
}
