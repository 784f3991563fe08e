/*
 * Starts, stops and checks a Windows service found by a case-insensitive name match among the
 * installed services. StartService starts a stopped service and waits up to ten seconds for
 * Running. If the service is missing, it installs and starts it from an executable in a subfolder
 * next to SandboxAssembliesCache.ExecutablePath.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using LorbeRel.Core.Abstract.Log.Logging;
using LorbeRel.Core.Assembly;

namespace LorbeRel.Service.ThreatProtection;

public class ThreatProtectionWindowsService
{
    private const string ThreatProtectionFolder = "DraviRel ThreatProtection";

    public void StartService()
    {
        // Each public method looks the service up again, so a service installed or removed in
        // between is seen on the next call.
        ServiceController service = ServiceController.GetServices().FirstOrDefault((ServiceController c) => c.ServiceName.Equals("dravirel-threatprotection-service", StringComparison.InvariantCultureIgnoreCase));
        if (service != null)
        {
            LogInfo("Starting dravirel-threatprotection-service service");
            if (service.Status != ServiceControllerStatus.Running)
            {
                service.Start();
                // WaitForStatus throws System.ServiceProcess.TimeoutException if Running is not
                // reached within ten seconds, and StartService does not catch it.
                service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(10.0));
            }
        }
        else
        {
            LogInfo("Failed to start dravirel-threatprotection-service service - trying to install");
            this.InstallService("dravirel-threatprotection-service", this.GetThreatProtectionAppPath());
        }
    }

    /// <summary>
    /// Returns true when the service was found and the stop wait returned, and false when no
    /// service by that name exists.
    /// </summary>
    public bool StopService()
    {
        ServiceController service = ServiceController.GetServices().FirstOrDefault((ServiceController c) => c.ServiceName.Equals("dravirel-threatprotection-service", StringComparison.InvariantCultureIgnoreCase));
        if (service != null)
        {
            LogInfo("Stopping dravirel-threatprotection-service service");
            service.Stop();
            service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30.0));
            return true;
        }
        LogInfo("Unable to find dravirel-threatprotection-service service");
        return false;
    }

    public bool IsRunning()
    {
        ServiceController service = ServiceController.GetServices().FirstOrDefault((ServiceController c) => c.ServiceName.Equals("dravirel-threatprotection-service", StringComparison.InvariantCultureIgnoreCase));
        if (service != null)
        {
            return service.Status == ServiceControllerStatus.Running;
        }
        return false;
    }

    private static void LogInfo(string message)
    {
        LogExtensions.Info(LogProvider.GetLogger("Program"), message);
    }

    private void InstallService(string name, string exePath)
    {
        // The executable path is quoted so a path with spaces, as the folder name here has, reads
        // as one binary path. The same name serves as both service name and display name.
        ServiceInstaller.InstallAndStart(name, name, "\"" + exePath + "\"", "NetworkProvider", false);
    }

    private string GetThreatProtectionAppPath()
    {
        return Path.Combine(this.GetThreatProtectionRootDirectory(), "dravirel-threatprotection-service.exe");
    }

    private string GetRootDirectory()
    {
        return Path.GetDirectoryName(SandboxAssembliesCache.ExecutablePath);
    }

    private string GetThreatProtectionRootDirectory()
    {
        return Path.Combine(this.GetRootDirectory(), ThreatProtectionFolder);
    }
}
