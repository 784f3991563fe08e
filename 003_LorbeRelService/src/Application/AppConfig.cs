/*
 * Collects the service's fixed names and derived paths as static read-only properties, each
 * computed again on every access.
 */
using System;
using System.Configuration;
using System.IO;
using LorbeRel.Core.Assembly;

namespace LorbeRel.Service.Application
{
    public static class AppConfig
    {
        public static string AppVersion => SandboxAssembliesCache.EntryAssemblyVersion();

        /// <summary>
        /// Reports the bitness of the operating system, not of the process, so a 32-bit process on
        /// 64-bit Windows still gets 64.
        /// </summary>
        public static int OsBits => Environment.Is64BitOperatingSystem ? 64 : 32;

        public static string OpenVpnExecutableName => "openvpn.exe";

        /// <summary>
        /// OpenVPN is expected in an openvpn subfolder beside the entry assembly.
        /// </summary>
        public static string OpenVpnExecutablePath => Path.Combine(SandboxAssembliesCache.EntryAssemblyDirectory(), "openvpn", OpenVpnExecutableName);

        public static string ClientApplicationName => "LorbeRel.exe";

        /// <summary>
        /// The service's executable path is the file its own assembly was loaded from.
        /// </summary>
        public static string LorbeRelServiceExecutablePath => typeof(AppConfig).Assembly.Location;

        /// <summary>
        /// The service's settings file: the appSettings key LorbeRel.ServiceConfigPath, else
        /// lorberel-service.config in the common application data folder's LorbeRel folder.
        /// </summary>
        public static string ServiceConfigPath => ConfigurationManager.AppSettings["LorbeRel.ServiceConfigPath"]
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "LorbeRel", "lorberel-service.config");
    }
}
