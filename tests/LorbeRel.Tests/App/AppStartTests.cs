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
        // AppModule's UI services stop at their first WPF window here: the one a start step needs is registered as there.
        using var container = AppContainer.Build(b => b.RegisterType<LorbeRel.NewViews.ToastNotifications.DesktopNotificationHelper>().AsImplementedInterfaces());

        container.Resolve<IEnumerable<IBeforeStartup>>();
        container.Resolve<IEnumerable<IAfterStartup>>();
        container.Resolve<IEnumerable<IBeforeShutdown>>();
        container.Resolve<IEnumerable<IAfterInit>>();
        container.Resolve<DeepLinkHandler>();
        container.Resolve<AppShutdownExecutor>();
    }
}
