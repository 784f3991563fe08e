/*
 * An Autofac module that registers the application's services on the container builder. Load runs
 * the base module's loading first, then passes the builder through the Singletons() chain, where
 * each Add call registers one implementation, most of them paired with the interface they are
 * exposed as. The diagnostics launcher is given its tool path as a named constructor parameter,
 * and several notification listeners share one interface.
 */
using System.IO;
using Autofac;
using Liberation.Configuration;
using Liberation.OS;
using Melranex.Communication.Ipc.AutoFac;
using LorbeRel.Application;
using LorbeRel.Application.Core.Errors;
using LorbeRel.Application.Core.Services.Activation;
using LorbeRel.Application.Core.Services.InAppNotifications;
using LorbeRel.Application.Core.Services.Shell;
using LorbeRel.Application.Core.Services.ToastNotifications.NotificationListeners;
using LorbeRel.Application.Core.Services.Tray;
using LorbeRel.Application.Core.Services.Updates;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Interfaces.Activation;
using LorbeRel.Core.Interfaces.Application;
using LorbeRel.Core.Interfaces.Application.Errors;
using LorbeRel.Core.Interfaces.Settings;
using LorbeRel.Core.Interfaces.Shell;
using LorbeRel.Core.Interfaces.ToastNotifications;
using LorbeRel.Core.Interfaces.Tray;
using LorbeRel.Core.Interfaces.Updates;
using LorbeRel.Launch;
using LorbeRel.Shared.AutoFac;
using LorbeRel.Views.Settings.AdvancedSettings;
using LorbeRel.Views.Shell;

namespace LorbeRel.Configuration
{
    public class AppServicesModule: Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder
                .Singletons()
                .Add<CopyLinkDialogService, ICopyLinkDialogService>()
                .Add<FaultHandlingDefaultBrowser, IBrowser>()
                .Add<ErrorsObserver>()
                .Add<EventFacade, IEventFacade>()
                .Add<DiagnosticsLauncher, IDiagnosticsLauncher>(b => b.WithParameter("diagnosticsToolPath", Path.Combine(SandboxAssembliesCache.EntryAssemblyDirectory(), "Diagnostics.exe")))
                .Add<StartupArgsParser>()
                .Add<Onboarding>()
                .Add<ConnectionErrors>()
                .Add<ListenNotificationOpenUrl, IListenNotificationInteracted>()
                .Add<ListenNotificationPublishMessage,IListenNotificationInteracted>()
                .Add<ListenNotificationExecuteInApp,IListenNotificationInteracted>()
                .Add<ListenNotificationOpenDeeplink, IListenNotificationInteracted>()
                .Add<StartupArgsParser>()
                .Add<Onboarding>()
                .Add<ConnectionErrors>()
                .Add<SandboxUpdater, ISandboxUpdater>()
                .Add<AppShutdownMonitor>(null, false, false, true)
                .Add<JumpListManager, IJumpListManager>(null, true, false, true);
        }
    }
}
