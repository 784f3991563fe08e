using Autofac;
using Caliburn.Micro;
using Melranex.UI.Localization.Events;
using BrareVan.LibMoose.Interfaces;
using BrareVan.LorbeRel.Infrastructure.UI.Abstractions.FeatureDisclaimer;
using BrareVan.LorbeRel.Infrastructure.UI.Abstractions.Themes;
using BrareVan.LorbeRel.Shell.Abstractions.UI.Configuration;
using BrareVan.UI.Aurora.Controls.Notifications;
using BrareVan.UI.Localization;
using LorbeRel.Application.Common;
using LorbeRel.Application.Services.KillSwitch;
using LorbeRel.Application.UIServices.Connection;
using LorbeRel.Application.UIServices.DedicatedIp;
using LorbeRel.Application.UIServices.FeatureDisclaimer;
using LorbeRel.Application.UIServices.Resiliency;
using LorbeRel.Application.VersionUpgrade;
using LorbeRel.Application.VersionUpgrade.Handlers;
using LorbeRel.Application.ViewModels.Connection.Dashboard.Services.State;
using LorbeRel.Configuration.Zones;
using LorbeRel.Core.Interfaces.Application;
using LorbeRel.Core.Interfaces.Connection;
using LorbeRel.Core.Interfaces.KillSwitch;
using LorbeRel.Core.Models.TrayIcons;
using LorbeRel.Logging.Events;
using LorbeRel.Shared.Extensions.Autofac;
using LorbeRel.Views.Shell;
using AppWindowManager = LorbeRel.NewViews.Shell.AppWindowManager;

namespace LorbeRel.Configuration.Modules;

/// <summary>
/// Registers the UI-layer services in the container: transients first, then singletons shared by
/// every consumer.
/// </summary>
internal class UiServicesModule : Module
{
    protected override void Load(ContainerBuilder builder)
    {
        builder
            .Transients()
            .Add<AppBusyHandler>()
            .Add<FileDialogService, IFileDialogService>()
            .Add<ServiceControlManager>()
            .Add<DedicatedIpUpsellInAppNotifications>();

        // AppWindowManager is exposed as both IWindowManager and IAppWindowManager, so Caliburn
        // and app code resolve the same single instance.
        builder
            .Singletons()
            .Add<AppWindowManager, IWindowManager, IAppWindowManager>()
            .Add<ConnectionPauseTimerService, IConnectionPauseTimerService>()
            .Add<KillSwitchCompatibilityService, IKillSwitchCompatibilityService>()
            .Add<ConnectionInAppNotifications, IConnectionInAppNotifications>()
            .Add<ConnectionToastNotificationsService, IConnectionToastNotificationsService>()
            .Add<ConnectionStateService, IConnectionStateService>()
            .Add<ConnectionStateResolver, IConnectionStateResolver>()
            .Add<ThemeChangedListener>(
                c => c.Metadata<IShouldBeInitialized>(s => s.SingleInstance()).AutoActivate())
            .Add<KillSwitchSuspendService, IKillSwitchSuspendService>()
            .Add<NotificationsDispatcher>()
            .Add<NotificationManager>()
            .Add<SecuritySuiteZoneRegistrator>()
            .Add<FeatureDisclaimerService>()
            .Add<FeatureDisclaimerConfigWatcher>(c =>
                c.Metadata<IShouldBeInitialized>(s => s.SingleInstance()).AutoActivate());
    }
}
