using Autofac;
using Microsoft.Extensions.DependencyInjection;
using Melranex.UI.Controls.Notifications;
using BrareVan.LorbeRel.Shell.Abstractions.Main.Extensions;
using BrareVan.LorbeRel.Shell.Abstractions.TitleBar.Extensions;
using LorbeRel.Application;
using LorbeRel.Application.ViewModels.Notifications;
using LorbeRel.Application.ViewModels.Notifications.Titlebar;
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
    /// The button view model is a singleton so the title-bar button and anything resolving its
    /// interfaces share one unread state.
    /// </summary>
    public static IServiceCollection AddNotifications(this IServiceCollection services)
    {
        return services.AddAsSelfAndImplementedInterfaces<NotificationButtonViewModel>(ServiceLifetime.Singleton)
            .AddTitleBarButtonLeft<NotificationButtonViewModel>()
            .AddToMainZone<NotificationPanelView>("notifications", registration => registration
                .WithViewModel<NotificationPanelViewModel>());
    }
}

internal class NotificationsModule : Module
{
    protected override void Load(ContainerBuilder builder)
    {
        // The boolean flags on the preview handlers are passed through to the Autofac helper
        // unchanged; their meaning lives in that helper's signature.
        builder
            .Singletons()
                .Add<NotificationsDispatcher>()
                .Add<Application.Notifications.NotificationManager>(null, true)
                .Add<PreviewNotificationsHandler>(null, true, true, false)
                .Add<PreviewNotificationsValidation, IPreviewNotificationsValidation>(null, true, true, false)
                .Add<ToastNotifierAdapter>()
                .Add<ActionCenterNotificationManager, IActionCenterNotificationManager>();
    }
}
