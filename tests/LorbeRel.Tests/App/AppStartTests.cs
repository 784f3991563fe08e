using System.Collections.Generic;
using Autofac;
using LorbeRel.Core.Contracts.Interfaces.Startup;
using LorbeRel.Launch.DeepLink;
using Xunit;

namespace LorbeRel.Tests.App;

public class AppStartTests
{
    [Fact]
    public void EveryStartAndExitStepResolvesFromTheAppsContainer()
    {
        // AppModule's UI services and view models stop at their first WPF window here: those a start step needs are
        // registered as there.
        using var container = AppContainer.Build(b =>
        {
            b.RegisterType<LorbeRel.NewViews.ToastNotifications.DesktopNotificationHelper>().AsImplementedInterfaces();
            b.RegisterType<LorbeRel.Application.Core.ViewModels.Shell.ShellViewModel>().As<LorbeRel.Application.ViewModels.Shell.IShellViewModel>().AsSelf().SingleInstance();
            b.RegisterType<LorbeRel.Application.ViewModels.Shell.MainScreenTabViewModel>().SingleInstance();
            b.RegisterType<LorbeRel.Views.ToastNotificationsOld.ToastNotifier>().As<LorbeRel.Views.ToastNotificationsOld.IToastNotifier>().SingleInstance();
            b.RegisterType<LorbeRel.Application.Common.AppFocusInspector>().As<LorbeRel.Application.Common.IAppFocusInspector>();
        });

        container.Resolve<IEnumerable<IBeforeStartup>>();
        container.Resolve<IEnumerable<IAfterStartup>>();
        container.Resolve<IEnumerable<IBeforeShutdown>>();
        container.Resolve<IEnumerable<IAfterInit>>();
        container.Resolve<DeepLinkHandler>();
        container.Resolve<AppShutdownExecutor>();
    }
}
