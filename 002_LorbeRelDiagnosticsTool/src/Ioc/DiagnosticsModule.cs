/*
 * Registers the tool's services: dump collection and compression, app and service reset,
 * diagnostics sent to a Zendesk help desk, network flush, and logging configuration. Paths and
 * names are worked out once when Load runs and supplied as named constructor parameters. The
 * receiving constructors must therefore use exactly those parameter names. Paths come from the
 * folder above the tool's own folder and from the machine-wide and per-user application-data
 * folders.
 */
using Autofac;
using Liberation.Diagnostics;
using Liberation.Diagnostics.Diagnostics;
using Liberation.HelpDesk;
using Liberation.HelpDesk.Zendesk;
using LorbeRel.DiagnosticsTool.Logging;
using LorbeRel.DiagnosticsTool.Logic.Diagnostics;
using LorbeRel.DiagnosticsTool.Logic.Dumps;
using LorbeRel.DiagnosticsTool.Properties;
using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using Environment = System.Environment;

namespace LorbeRel.DiagnosticsTool.Ioc
{
    public class DiagnosticsModule : Autofac.Module
    {
        /// <summary>
        /// The bare file name goes to ServiceDumpStrategy, and ServiceExeLocation joins it to the
        /// install folder.
        /// </summary>
        private static readonly string ServiceExeName = "lorberel-service.exe";
        private static readonly string AppExeName = "LorbeRel.exe";

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            RegisterDumpsStrategy(builder);
            RegisterReset(builder);
            RegisterDiagnostics(builder);
            RegisterNetworkFlush(builder);
            RegisterLoggingConfiguration(builder);
        }

        private static void RegisterLoggingConfiguration(ContainerBuilder builder)
        {
            builder
                .RegisterType<LogConfiguration>()
                .SingleInstance();
        }

        private static void RegisterReset(ContainerBuilder builder)
        {
            // Registrations with no lifetime setting use Autofac's default, which creates a new
            // instance for each resolve.
            builder.RegisterType<AppStarter>();

            builder
                .RegisterType<AppReset>();

            builder
                .RegisterType<ThreatProtectionReset>();

            builder
                .RegisterType<ServiceStarter>();

            // A single shared instance is created. Its parameter values, including both exe paths,
            // are fixed at the moment Load runs.
            builder
                .RegisterType<LorbeRelAppReset>()
                .WithParameter("openVpnExeName", "openvpn-lorberel")
                .WithParameter("appExeLocation", AppExeLocation())
                .WithParameter("appName", "LorbeRel")
                .WithParameter("serviceName", "lorberel-service")
                .WithParameter("serviceExeLocation", ServiceExeLocation())
                .WithParameter("threatProtectionServiceName", "dravirel-threatprotection-service")
                .SingleInstance();
        }

        private static void RegisterDumpsStrategy(ContainerBuilder builder)
        {
            builder
                .RegisterType<FileCompressor>();

            builder
                .RegisterType<DumpRegistry>();

            builder
                .RegisterType<DirectoryWatcher>();

            builder
                .RegisterType<DumpManager>();

            builder
                .RegisterType<DumpCompressionManager>();

            // Both dump strategies share one dumps folder. The app strategy gets the full exe
            // path, while the service strategy gets only the exe name.
            builder
                .RegisterType<AppDumpStrategy>()
                .WithParameter("dumpsFolder", DumpsFolder())
                .WithParameter("appExeLocation", AppExeLocation());

            builder
                .RegisterType<ServiceDumpStrategy>()
                .WithParameter("dumpsFolder", DumpsFolder())
                .WithParameter("serviceExeName", ServiceExeName);
        }

        private static void RegisterDiagnostics(ContainerBuilder builder)
        {
            builder
                .RegisterType<LorbeRelDiagnostics>()
                .WithParameter("appLogsFolder", AppLogsFolder())
                .WithParameter("serviceLogsFolder", ServiceLogsFolder())
                .WithParameter("userTempFolder", TempFolder())
                .WithParameter("diagnosticsFolder", DiagnosticsFolder())
                .WithParameter("lorbeRelLocalDataFolder", LocalDataFolder());

            builder
                .RegisterType<HelpDeskClient>()
                .As<IHelpDeskClient>()
                .SingleInstance();

            // One HttpClient is created here and passed as a constant. Every ZendeskApi instance
            // resolved later shares that same client and its base address from the resources.
            builder
                .RegisterType<ZendeskApi>()
                .As<IHelpDesk>()
                .WithParameter("client", new HttpClient
                {
                    BaseAddress = new Uri(Properties.Resources.HelpDeskBaseUrl)
                });

            builder
                .RegisterType<SendDiagnosticsStrategy>();
        }

        private static void RegisterNetworkFlush(ContainerBuilder builder)
        {
            builder.RegisterType<NetworkFlush>();
        }

        private static string DiagnosticsFolder()
        {
            // The trailing backslash marks the result as a folder path, and Path.Combine keeps it.
            return Path.Combine(GetCurrentExeDir(), "Diagnostics\\");
        }

        private static string DumpsFolder()
        {
            return Path.Combine(GetCurrentExeDir(), "Dumps\\");
        }

        private static string AppExeLocation()
        {
            return Path.Combine(GetCurrentExeDir(), AppExeName);
        }

        private static string ServiceExeLocation()
        {
            return Path.Combine(GetCurrentExeDir(), ServiceExeName);
        }

        private static string ServiceLogsFolder()
        {
            // CommonApplicationData is the machine-wide folder, so on a typical Windows install
            // this gives C:\ProgramData\LorbeRel\logs.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "LorbeRel", "logs");
        }

        private static string AppLogsFolder()
        {
            // App logs are kept per user, under the LorbeRel folder in local application data.
            return Path.Combine(LocalDataFolder(), "logs");
        }

        private static string LocalDataFolder()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LorbeRel");
        }

        private static string TempFolder()
        {
            // This is the per-user temp folder, for example C:\Users\X\AppData\Local\Temp.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Temp");
        }

        private static string GetCurrentExeDir()
        {
            // The path goes up two levels. For example, C:\Apps\LorbeRel\Tools\Diag.exe gives
            // C:\Apps\LorbeRel, the folder where LorbeRel.exe and the service exe are expected.
            return Path.GetDirectoryName(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location));
        }
    }
}
