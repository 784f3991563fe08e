/*
 * Works with the Windows service control manager through three operations. A status query searches
 * both services and drivers. A start waits until the service is running. An install runs sc.exe
 * create and then starts the new entry through StartService, so a failed start or wait surfaces
 * from InstallAndStart as well.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.ServiceProcess;

namespace LorbeRel.Service
{
    /// <summary>
    /// Queries, starts and installs Windows services and drivers through the service control manager.
    /// </summary>
    public static class ServiceInstaller
    {
        public static ServiceState GetServiceStatus(string serviceName)
        {
            try
            {
                // Drivers are listed by GetDevices rather than GetServices, so both lists are
                // searched; the name match ignores case.
                var service = ServiceController.GetServices().Concat(ServiceController.GetDevices())
                    .FirstOrDefault(s => s.ServiceName.Equals(serviceName, StringComparison.InvariantCultureIgnoreCase));
                // The controller's status names match the enum members from Stopped to Paused, so
                // Parse maps them by text; for example, Running becomes ServiceState.Running.
                return service == null ? ServiceState.NotExistent : (ServiceState)Enum.Parse(typeof(ServiceState), service.Status.ToString());
            }
            catch (Exception e) when (e is InvalidOperationException || e is Win32Exception || e is NotImplementedException || e is PlatformNotSupportedException)
            {
                // Only the listed failure types become Unknown; any other exception propagates to
                // the caller.
                return ServiceState.Unknown;
            }
        }

        public static void StartService(string serviceName)
        {
            using (var service = new ServiceController(serviceName))
            {
                service.Start();
                // Throws System.ServiceProcess.TimeoutException if the service is not running
                // within ten seconds.
                service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(10));
            }
        }

        public static void InstallAndStart(string serviceName, string displayName, string fileName, string loadOrderGroup, bool delayedStart)
        {
            // sc.exe needs a space after each "name=" option; delayedStart chooses delayed-auto
            // over auto.
            var arguments = $"create \"{serviceName}\" binPath= {fileName} DisplayName= \"{displayName}\" group= {loadOrderGroup} " +
                            $"start= {(delayedStart ? "delayed-auto" : "auto")}";
            using (var sc = Process.Start(new ProcessStartInfo("sc.exe", arguments) { UseShellExecute = false, CreateNoWindow = true }))
            {
                sc.WaitForExit();
                // A nonzero exit code from sc.exe throws here, before any start is tried.
                if (sc.ExitCode != 0)
                {
                    throw new InvalidOperationException($"Installing {serviceName} failed with exit code {sc.ExitCode}");
                }
            }

            StartService(serviceName);
        }
    }
}
