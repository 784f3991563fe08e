using Autofac;
using Liberation.Configuration;
using Melranex.Communication.Ipc.Helpers;
using LorbeRel.Application;
using LorbeRel.Application.Common;
using LorbeRel.Application.Core.Services.Shell;
using LorbeRel.Configuration.Ioc;
using LorbeRel.Core;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Interfaces.Application;
using LorbeRel.Core.Interfaces.Bus;
using LorbeRel.Core.Interfaces.NotificationCenter;
using LorbeRel.Core.Interfaces.Servers;
using LorbeRel.Core.Interfaces.ToastNotifications;
using LorbeRel.Core.Interfaces.UiStates;
using LorbeRel.Core.Interfaces.Updates;
using LorbeRel.Core.Interfaces.Vpn;
using LorbeRel.Launch;
using LorbeRel.Launch.DeepLink;
using LorbeRel.Launch.DeepLink.Handlers;
using LorbeRel.Resources.Properties;
using LorbeRel.Shared.AutoFac;
using LorbeRel.Views.Shell;
using LorbeRel.Views.ToastNotifications;
using System;

namespace LorbeRel.Configuration
{
    public sealed class AppModule : Module
    {
        private StartupArgs _startupArgs;
        /// <summary>
        /// Load runs once when the container is built; the order core, views, then UI services only
        /// groups registrations, since Autofac resolves lazily.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            // Command line arguments are parsed once here, before any registration, because the
            // update URL resolver below captures _startupArgs in its factory.
            _startupArgs = new StartupArgsParser().Parse(Environment.GetCommandLineArgs());
            RegisterCore(builder);
            RegisterViews(builder);
            RegisterUiServices(builder);
        }

        private void RegisterCore(ContainerBuilder builder)
        {
            builder
                .Singletons()
                .Add<Application.Dispatchers.UiDispatcher, IDispatcher>()
                .Add<ExternalArgsInitializeStrategy>();

            // The lambda reads _startupArgs when the resolver is first built, not when it is
            // registered, so the field must stay set for the life of the module.
            builder
                .Singletons()
                .AddContext<IUpdateUrlResolver>(ctx =>
                    new Core.Updates.UpdateUrlResolver(_startupArgs.UpdateUrl));

            RegisterDeepLinkHandlers(builder);
        }

        private static void RegisterDeepLinkHandlers(ContainerBuilder builder)
        {
            // Each handler is registered under IDeepLinkActionHandler, so consumers that resolve
            // all handlers get every one listed here; adding a handler needs only a new line.
            builder
                .Singletons()
                .Add<DeepLinkHandler>(instancePerLifetimeScope: true)
                .Add<Launch.DeepLink.Handlers.ConnectDeepLinkActionHandler, IDeepLinkActionHandler>()
                .Add<Launch.DeepLink.Handlers.LoginDeepLinkActionHandler, IDeepLinkActionHandler>()
                .Add<MFAFinishedDeepLinkActionHandler, IDeepLinkActionHandler>()
                .Add<OpenSettingsDeepLinkActionHandler, IDeepLinkActionHandler>()
                .Add<EventPublishingDeepLinkActionHandler, IDeepLinkActionHandler>()
                .Add<MeshnetDeepLinkActionHandler, IDeepLinkActionHandler>()
                .Add<ClaimOnlinePurchaseDeepLinkActionHandler, IDeepLinkActionHandler>()
                .Add<MeshnetToastDeepLinkActionHandler, IDeepLinkActionHandler>()
                .Add<EmptyDeeplinkActionHandler, IDeepLinkActionHandler>()
                .Add<Launch.Handlers.NavigationHandler, IDeepLinkActionHandler>();
        }

        private static void RegisterViews(ContainerBuilder builder)
        {
            // Tray popup and sub header views are transient, while the icon and controls view
            // model are shared for the whole application.
            void RegisterTray()
            {
                builder
                    .Singletons()
                    .Add<Application.Core.ViewModels.Tray.TrayPopupAppControlsViewModel>()
                    .Add<Views.Tray.TrayIconView>();

                builder
                    .Transients()
                    .Add<Views.Tray.TrayPopupView>()
                    .Add<Views.Tray.TraySubHeaderBarView>();
            }
            void RegisterAuthViews()
            {
                builder
                    .Singletons()
                    .Add<Views.Loading.LoadingView>()
                    .Add<Views.Login.LoginView>();
            }

            void RegisterWindowsViews()
            {
                builder
                    .Transients()
                    .Add<MainScreenTabView>()
                    .Add<Views.Settings.AppSelect.AppSelectView>()
                    .Add<Views.P2P.P2PModalView>()
                    .Add<Views.InAppNotifications.InAppNotificationPopupView>()
                    .Add<NotificationPopupView>()
                    .Add<Views.ServerUnavailable.ReconnectModalView>()
                    .Add<Views.UserFeedback.Form.Modal.FeedbackModalView>()
                    .Add<Views.Settings.ThreatProtection.ReferrerDetails.ReferrersDetailsOldView>()
                    .Add<Views.Settings.ThreatProtection.ReferrerDetails.ReferrersDetailsView>()
                    .Add<Views.Settings.ThreatProtection.Files.FileDetailsPopup.FileDetailsPopupView>()
                    .Add<Views.Settings.ThreatProtection.BlockableCategoriesSettings.ThreatProtectionSettingsView>()
                    .Add<ShellView>(t => t
                        .OnActivated(s =>
                            s.Context
                                .Resolve<WindowPlacementTracker>()
                                .StartTracking(s.Instance)));
            }
            void RegisterHeaderViews()
            {
                builder
                    .Singletons()
                    .Add<Views.Header.HeaderBarView>()
                    .Add<Views.Tray.ConnectButtonView>()
                    .Add<Views.Search.SearchBarView>();
            }
            void RegisterPasswordChangeViews()
            {
                builder
                    .Transients()
                    .Add<Views.PasswordChange.PasswordChangeWorkflowConductorView>()
                    .Add<Views.PasswordChange.UpdatePasswordView>()
                    .Add<Views.PasswordChange.PasswordResetLinkSentView>();
            }

            // These views are singletons, so their state persists across navigation; the transient
            // views in the local functions get a new instance on each resolve.
            builder
                .Singletons()
                .Add<Views.Map.MapContainerView>()
                .Add<Views.Settings.SettingsTabView>()
                .Add<Views.Settings.MyAccountView>()
                .Add<Views.Settings.SettingsView>()
                .Add<Views.ServerUnavailable.ReconnectTrayView>();

            RegisterWindowsViews();
            RegisterAuthViews();
            RegisterHeaderViews();
            RegisterTray();
            RegisterPasswordChangeViews();
        }
        private static void RegisterUiServices(ContainerBuilder builder)
        {
            var bridaLiaProcessName = "DraviRel\\LorbeRel\\BridaLia";
            var appServiceGrpcName = "BridaLia";
            var threatProtectionmProcessName = "DraviRel\\ThreatProtection\\ClientSideIpc";
            var tplClientGrpcName = "TpIpcClient";
            // A fresh GUID suffix on every start makes the channel names unique per process, so a
            // second running instance or a stale channel from an earlier run never shares a name
            // with this one.
            var suffix = Guid.NewGuid().ToString();
            // The same suffix goes on both channel names, so both servers of one run carry one
            // shared identifier. The names are stored in IpcServerNames before the servers are
            // built so other code reads the values used here.
            IpcServerNames.BridaLiaGrpcUniqueChannel = bridaLiaProcessName + suffix;
            IpcServerNames.LorbeRelTPAppGrpcUniqueChannel = threatProtectionmProcessName + suffix;
            // Registers the application's own channel server under the unique name; the channel
            // name stored in IpcServerNames is fixed for the life of this process.
            builder.BuildIpcServer(IpcServerNames.BridaLiaGrpcUniqueChannel, ConstResources.AppServiceGrpcName, appServiceGrpcName);

            // The second server is registered under its own unique name, so the two servers never
            // collide even though they come from one suffix.
            builder.BuildIpcServer(IpcServerNames.LorbeRelTPAppGrpcUniqueChannel, ConstResources.ThreatProtectionGrpcName, tplClientGrpcName);

            builder.Transients()
                .Add<AppBusyHandler>(instancePerLifetimeScope: true)
                .Add<LorbeRelControls.Windows.BrowserOpenFailureWindow>();

            builder.Transients()
                .Add<CopyLinkDialogService, ICopyLinkDialogService>()
                .Add<FileDialogService, IFileDialogService>();

            builder.Singletons()
                .Add<AppFocusInspector, IAppFocusInspector>()
                .Add<MessageBoxService, IMessageBoxService>()
                .Add<PreviewNotificationsHandler>(instancePerLifetimeScope: true)
                .Add<ToastNotifier, IToastNotifier>(instancePerLifetimeScope: true)
                .Add<AppWindowManager, Caliburn.Micro.IWindowManager, IAppWindowManager>()
                .Add<WindowPlacementTracker>()

                .Add<Core.Extensions.AlphanumericServerNameComparer>()
                .Add<NavigationHistory>()
                .Add<Application.Core.Services.Servers.FilteredServers, IFilteredConnectable>()
                .Add<Application.Core.Services.UiStates.UiVpnConnection, IUiVpnConnection>()
                .Add<Application.Core.Services.Application.AppReadyWaiter, IAppReadyWaiter>()
                .Add<Application.Core.Services.Application.ApplicationEvents, IApplicationEvents>()
                .Add<DesktopNotificationHelper, IDesktopNotificationHelper>()

                .Add<Application.Core.Services.Vpn.VpnConnector, IVpnConnector>(s => s
                    .WithResolvedParameter(
                        "standardServers",
                        typeof(Core.Models.Servers.Current<IServerGroup>),
                        "CurrentStandardServers"));

            builder.Singletons()
                .Add<ActionCenterNotificationManager, IActionCenterNotificationManager>();
        }
    }
}
