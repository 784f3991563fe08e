/*
 * Wires the notifications feature into two containers. AddNotifications puts the notifications
 * panel into the main zone with its view model. The Autofac module registers notification services
 * as singletons: the notification manager, preview handling and validation, the toast adapter, the
 * interaction events sink and the Action Center manager. It then registers the in-app notification
 * services, the panel view model and the Meshnet feature config.
 */
using Autofac;
using Microsoft.Extensions.DependencyInjection;
using Melranex.UI.Controls.Notifications;
using BrareVan.LorbeRel.Shell.Abstractions.Main.Extensions;
using LorbeRel.Application;
using LorbeRel.Application.ViewModels.Notifications;
using LorbeRel.Core.Interfaces.ToastNotifications;
using LorbeRel.Core.Messages.InAppNotifications;
using LorbeRel.Shared;
using LorbeRel.Shared.Extensions.Autofac;
using LorbeRel.Views.InAppNotifications.PreviewNotifications;
using LorbeRel.Views.Notifications;

namespace LorbeRel.Configuration.Modules;

public static class Notifications
{
    /// <summary>
    /// The notifications panel is a tab of the main zone.
    /// </summary>
    public static IServiceCollection AddNotifications(this IServiceCollection services)
    {
        // The key "notifications" identifies this tab in the main zone.
        return services.AddToMainZone<NotificationPanelView>("notifications", registration => registration
                .WithViewModel<NotificationPanelViewModel>());
    }
}

/// <summary>
/// Autofac module; Load runs when the module is registered with a ContainerBuilder.
/// </summary>
internal class NotificationsModule : Module
{
    protected override void Load(ContainerBuilder builder)
    {
        // ActionCenterNotificationManager's constructor takes NotificationInteractedEventsSink as
        // a concrete type, which is registered in this block.
        builder
            .Singletons()
                .Add<Application.Notifications.NotificationManager>(null, true)
                .Add<Views.ToastNotificationsOld.PreviewNotificationsHandler>(null, true, true, false)
                .Add<Views.InAppNotifications.PreviewNotifications.PreviewNotificationsHandlerProxy, Core.Contracts.Interfaces.Startup.IAfterStartup>()
                .Add<PreviewNotificationsValidation, IPreviewNotificationsValidation>(null, true, true, false)
                .Add<ToastNotifierAdapter>(null, true)
                .Add<Application.Services.ToastNotifications.NotificationInteractedEventsSink>()
                .Add<ActionCenterNotificationManager, IActionCenterNotificationManager>();

        // The in-app notifications the previews keep, the panel listing them (the tab the bus hands a request to open
        // the notifications to) and what the toast notifier takes.
        builder
            .Singletons()
                .Add<Application.Services.InAppNotifications.InAppNotificationService>(null, true)
                .Add<Application.ViewModels.InAppNotifications.InAppNotificationImageFallbackProvider, Application.ViewModels.InAppNotifications.IInAppNotificationImageFallbackProvider>()
                .Add<Application.ViewModels.InAppNotifications.InAppNotificationDetailsContainerViewModel>()
                .Add<NotificationPanelViewModel>(null, true, true)
                .Add<Infrastructure.FeatureConfig.MeshnetFeatureConfigFacade, Core.Interfaces.FeatureConfig.IMeshnetFeatureConfig>();
    }
}
