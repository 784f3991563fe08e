/*
 * Registers the older toast notification services in the Autofac container as singletons. The
 * notifier and action center manager are registered under their interfaces, the adapter and
 * preview handler as themselves, each with its own flags passed to Add.
 */
using Autofac;
using LorbeRel.Application;
using LorbeRel.Core.Interfaces.ToastNotifications;
using LorbeRel.Shared.Extensions.Autofac;
using LorbeRel.Views.ToastNotificationsOld;

namespace LorbeRel.Configuration.Modules;

internal class NotificationsModuleOld : Module
{
    protected override void Load(ContainerBuilder builder)
    {
        builder.Singletons()
            .Add<ToastNotifierAdapter>(null, true, false, false)
            .Add<ActionCenterNotificationManager, IActionCenterNotificationManager>(null, false, false, false)
            .Add<PreviewNotificationsHandler>(null, true, true, false)
            .Add<ToastNotifier, IToastNotifier>(null, false, false, false);
    }
}
