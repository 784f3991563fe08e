/*
 * Registers application services with Autofac through a module: a browser, a diagnostics launcher,
 * an instance creator and a set of notification-interaction listeners, all added in one fluent
 * chain started by Singletons(). Autofac calls Load when the module is registered with a
 * ContainerBuilder.
 */
using Autofac;
using LorbeRel.Application.Services.InAppNotifications;
using LorbeRel.Application.Services.ToastNotifications;
using LorbeRel.Application.Services.ToastNotifications.NotificationListeners;
using LorbeRel.Core.Interfaces.Settings;
using LorbeRel.Core.Interfaces.ToastNotifications;
using LorbeRel.Infrastructure.Windows.Diagnostic;
using LorbeRel.Shared.Extensions.Autofac;
using LorbeRel.Views.Shell;
using BrareVan.LorbeRel.Shell.Abstractions;

namespace LorbeRel.Configuration.Modules
{
    internal class AppServicesModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Six listener types are added against the same IListenNotificationInteracted
            // interface, so code that consumes that interface can receive more than one
            // implementation, in the order registered here.
            builder
                .Singletons()
                .Add<FaultHandlingDefaultBrowser, IBrowser>()
                .Add<DiagnosticsLauncher, IDiagnosticsLauncher>()
                .Add<ListenNotificationOpenUrl, IListenNotificationInteracted>()
                .Add<InstanceCreator, IInstanceCreator>()
                .Add<ListenNotificationPublishMessage, IListenNotificationInteracted>()
                .Add<ListenNotificationExecuteInApp, IListenNotificationInteracted>()
                .Add<ListenNotificationOpenDeeplink, IListenNotificationInteracted>()
                .Add<ListenNotificationNavigate, IListenNotificationInteracted>()
                .Add<ListenNotificationBrazeEvents, IListenNotificationInteracted>();
        }
    }
}
