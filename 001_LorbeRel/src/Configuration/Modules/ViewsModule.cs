/*
 * Registers the application's views, and one tray view model, with the Autofac container. Load
 * groups registrations through the Singletons() and Transients() helper builders from
 * LorbeRel.Shared.AutoFac, then calls one helper per feature area: windows, authentication,
 * header, tray, password change and onboarding. The helpers only add registrations, so their call
 * order does not change what gets resolved. The shell window's registration also attaches an
 * activation hook that starts window placement tracking.
 */
using Autofac;
using Autofac.Core;

using LorbeRel.NewViews.Header;
using LorbeRel.NewViews.InAppNotifications;
using LorbeRel.NewViews.Loading;
using LorbeRel.NewViews.Login;
using LorbeRel.NewViews.Map;
using LorbeRel.NewViews.PasswordChange;
using LorbeRel.NewViews.Search;
using LorbeRel.NewViews.Settings;
using LorbeRel.NewViews.Settings.AppSelect;
using LorbeRel.NewViews.Shell;
using LorbeRel.NewViews.ThreatProtection.BlockableCategoriesSettings;
using LorbeRel.NewViews.ThreatProtection.Files;
using LorbeRel.NewViews.ThreatProtection.ReferrerDetails;
using LorbeRel.NewViews.Tray;
using LorbeRel.NewViews.UserFeedback.Form.Modal;
using LorbeRel.Application.Core.ViewModels.Tray;
using LorbeRel.Shared.AutoFac;
using LorbeRel.NewViews.Onboarding;

namespace LorbeRel.Configuration.Modules
{
    internal class ViewsModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Map, settings tab, account and settings views are added through the Singletons()
            // builder.
            builder.Singletons()
                .Add<MapContainerView>()
                .Add<SettingsTabView>()
                .Add<MyAccountView>()
                .Add<SettingsView>();

            RegisterWindowsViews(builder);
            RegisterAuthViews(builder);
            RegisterHeaderViews(builder);
            RegisterTrayViews(builder);
            RegisterPasswordChangeViews(builder);
            RegisterOnboardingViews(builder);
        }

        private void RegisterHeaderViews(ContainerBuilder builder)
        {
            builder.Singletons()
                .Add<HeaderBarView>()
                .Add<ConnectButtonView>()
                .Add<SearchBarView>();
        }
        
        private void RegisterWindowsViews(ContainerBuilder builder)
        {
            // Registered through Transients(); these are popups, modals and windows that may be
            // opened more than once.
            builder.Transients()
                .Add<MainScreenTabView>()
                .Add<AppSelectView>()
                .Add<InAppNotificationPopupView>()
                .Add<FeedbackModalView>()
                .Add<ReferrersDetailsView>()
                .Add<FileDetailsPopupView>()
                .Add<ThreatProtectionSettingsView>()
                .Add<ShellView>(config =>
                {
                    // OnActivated runs each time a ShellView instance is built, so every resolved
                    // shell gets tracked.
                    config.OnActivated(s =>
                    {
                        // WindowPlacementTracker is resolved from the activation context, so it
                        // must also be registered in the container.
                        var placement = s.Context.Resolve<WindowPlacementTracker>();
                        placement.StartTracking(s.Instance);
                    });
                });
        }

        private void RegisterAuthViews(ContainerBuilder builder)
        {
            builder.Singletons()
                .Add<LoadingView>()
                .Add<LoginView>();
        }

        private void RegisterPasswordChangeViews(ContainerBuilder builder)
        {
            builder.Transients()
                .Add<PasswordChangeWorkflowConductorView>()
                .Add<UpdatePasswordView>()
                .Add<PasswordResetLinkSentView>();
        }

        private void RegisterTrayViews(ContainerBuilder builder)
        {
            // Header, tray icon and authentication views go through Singletons(); this group also
            // registers a view model.
            builder.Singletons()
                .Add<TrayPopupAppControlsViewModel>()
                .Add<TrayIconView>();

            // The tray popup and its sub-header go through Transients().
            builder.Transients()
                .Add<TrayPopupView>()
                .Add<TraySubHeaderBarView>();
        }

        private void RegisterOnboardingViews(ContainerBuilder builder)
        {
            builder.Transients()
                .Add<ExpressOnboardingView>()
                .Add<AutoconnectOnboardingFeatureView>()
                .Add<ExpressOnboardingFinishedView>();
        }
    }
}
