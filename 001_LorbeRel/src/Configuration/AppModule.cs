/*
 * Registers the desktop client's UI layer with an Autofac container: the dispatcher, deep-link
 * handlers, views and view models, and window, dialog and notification services. Autofac calls
 * Load when the module is added to a container builder, and Load runs three registration groups in
 * a fixed sequence. Each group picks a lifetime through the Singletons or Transients extension and
 * chains Add calls naming a concrete type, optionally followed by the interfaces it is exposed as.
 * Nothing is resolved here except inside the ShellView activation callback, which runs later
 * against the built container.
 */
using Autofac;
using Liberation.Configuration;
using LorbeRel.Application;
using LorbeRel.Application.Common;
using LorbeRel.Configuration.Ioc;
using LorbeRel.Core;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Interfaces.Application;
using LorbeRel.Core.Interfaces.Bus;
using LorbeRel.Core.Interfaces.NotificationCenter;
using LorbeRel.Core.Interfaces.Servers;
using LorbeRel.Core.Interfaces.ToastNotifications;
using LorbeRel.Core.Interfaces.Updates;
using LorbeRel.Core.Interfaces.Vpn;
using LorbeRel.Launch;
using LorbeRel.Launch.DeepLink;
using LorbeRel.Launch.DeepLink.Handlers;
using LorbeRel.Resources.Properties;
using LorbeRel.Shared.Extensions.Autofac;
using LorbeRel.NewViews.Shell;
using LorbeRel.Views.ToastNotifications;
using System;

namespace LorbeRel.Configuration
{
    public sealed class AppModule : Module
    {
        /// <summary>
        /// Calls the base implementation first, then the three groups. In Autofac a later
        /// registration of the same service becomes its default, so reordering these calls could
        /// change which implementation a single-service resolve returns.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            RegisterCore(builder);
            RegisterViews(builder);
            RegisterUiServices(builder);
        }

        private void RegisterCore(ContainerBuilder builder)
        {
            // UiDispatcher is exposed as IDispatcher with a singleton lifetime, so every consumer
            // asking for IDispatcher shares one instance.
            builder
                .Singletons()
                .Add<Application.Dispatchers.UiDispatcher, IDispatcher>();

            RegisterDeepLinkHandlers(builder);
        }

        private static void RegisterDeepLinkHandlers(ContainerBuilder builder)
        {
            // DeepLinkHandler is added with instancePerLifetimeScope set, followed by ten handler
            // types listed against IDeepLinkActionHandler. If they are registered as that service,
            // Autofac returns all of them in the order added when a collection is requested, and
            // returns the last one, NavigationHandler, for a plain single resolve. The order of
            // these lines therefore matters to whatever consumes them.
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
            // These local functions each register one area's views. They are only declared here
            // and run at the bottom of the method, after the shared shell and settings
            // registrations.
            void RegisterTray()
            {
                builder
                    .Singletons()
                    .Add<Application.Core.ViewModels.Tray.TrayPopupAppControlsViewModel>()
                    .Add<NewViews.Tray.TrayIconView>();

                // The tray popup is transient, so each resolve builds a new popup, while the tray
                // icon and its controls view model stay singletons.
                builder
                    .Transients()
                    .Add<NewViews.Tray.TrayPopupView>();
            }
            void RegisterAuthViews()
            {
                builder
                    .Singletons()
                    .Add<Views.Login.OldLoginView>();
            }

            void RegisterWindowsViews()
            {
                // Window views are transient, so each resolve gives a fresh view. For ShellView,
                // Autofac's OnActivated hook resolves WindowPlacementTracker from the activation
                // context and passes it the new instance, so every shell window built has its
                // placement tracked.
                builder
                    .Transients()
                    .Add<MainScreenTabView>()
                    .Add<Views.Settings.AppSelect.AppSelectView>()
                    .Add<Views.InAppNotifications.InAppNotificationPopupView>()
                    .Add<Views.ServerUnavailable.ReconnectModalView>()
                    .Add<NewViews.UserFeedback.Form.Modal.FeedbackModalView>()
                    .Add<Views.ThreatProtection.ReferrerDetails.ReferrersDetailsOldView>()
                    .Add<Views.ThreatProtection.Files.FileDetailsPopupView>()
                    .Add<Views.ThreatProtection.BlockableCategoriesSettings.ThreatProtectionSettingsView>()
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
                    .Add<Views.PasswordChange.PasswordChangeWorkflowConductorView>();
            }

            // The shell, side panel, search, map, connection-status and settings types are
            // singletons, so every view injecting one of them sees the same instance and its
            // state. The shell view model is also exposed as IShellViewModel.
            builder
                .Singletons()
                .Add<Application.Core.ViewModels.Shell.ShellViewModel, Application.ViewModels.Shell.IShellViewModel>(asSelf: true)
                .Add<Application.ViewModels.Shell.MainScreenTabViewModel>()
                .Add<Application.ViewModels.Dashboard.DashboardOldContainerViewModel>()
                .Add<Application.ViewModels.SidePanel.SidePanelViewModel>()
                .Add<Application.ViewModels.SidePanel.Connection.QuickConnectViewModel>()
                .Add<Application.Core.ViewModels.SidePanel.SidePanelServersViewModel>()
                .Add<Application.ViewModels.Search.SearchBarViewModel>()
                .Add<Application.ViewModels.Search.SearchResultsViewModel>()
                .Add<Application.ViewModels.Map.MiniMapViewModel>()
                .Add<Application.ViewModels.Connection.Dashboard.ViewModels.ConnectionStateContainerViewModel>()
                .Add<Application.ViewModels.Connection.Dashboard.ViewModels.IpAndIspInformationStatusViewModel>()
                .Add<Views.Settings.SettingsTabView>()
                .Add<Views.Settings.MyAccountView>()
                .Add<Views.Settings.SettingsView>();

            // Runs the area registrations declared above. None of them adds a type already added
            // in this method.
            RegisterWindowsViews();
            RegisterAuthViews();
            RegisterHeaderViews();
            RegisterTray();
            RegisterPasswordChangeViews();
        }
        private static void RegisterUiServices(ContainerBuilder builder)
        {
            // AppBusyHandler and the browser-failure window are transient. The file dialog service
            // is a transient exposed as IFileDialogService.
            builder.Transients()
                .Add<AppBusyHandler>(instancePerLifetimeScope: true)
                .Add<LorbeRelControls.Windows.BrowserOpenFailureWindow>();

            builder.Transients()
                .Add<FileDialogService, IFileDialogService>();

            // AppWindowManager is listed with both Caliburn.Micro's IWindowManager and
            // IAppWindowManager, so code using either interface is served by that type.
            // WindowPlacementTracker is registered here, after ShellView's activation callback
            // refers to it. This works because the callback resolves the tracker only when a
            // ShellView is built from the finished container.
            builder.Singletons()
                .Add<AppFocusInspector, IAppFocusInspector>()
                .Add<Views.ToastNotificationsOld.PreviewNotificationsHandler>(instancePerLifetimeScope: true)
                .Add<Views.ToastNotificationsOld.ToastNotifier, Views.ToastNotificationsOld.IToastNotifier>(instancePerLifetimeScope: true)
                .Add<AppWindowManager, Caliburn.Micro.IWindowManager, IAppWindowManager>()
                .Add<WindowPlacementTracker>()
                .Add<NewViews.ToastNotifications.DesktopNotificationHelper>(null, true);

            // The action-center manager gets its own Singletons chain and is exposed as
            // IActionCenterNotificationManager.
            builder.Singletons()
                .Add<ActionCenterNotificationManager, IActionCenterNotificationManager>();
        }
    }
}
