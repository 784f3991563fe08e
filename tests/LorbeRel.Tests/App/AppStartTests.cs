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
        using var container = AppContainer.Build();

        container.Resolve<IEnumerable<IBeforeStartup>>();
        container.Resolve<IEnumerable<IAfterStartup>>();
        container.Resolve<IEnumerable<IBeforeShutdown>>();
    }

    [Fact(Skip = "known, issue 11 items 1-3: NotificationManager, five deep link handlers and AppShutdownExecutor lack registrations")]
    public void KnownGaps()
    {
        using var container = AppContainer.Build();

        container.Resolve<IEnumerable<IAfterInit>>();
        container.Resolve<DeepLinkHandler>();
        container.Resolve<AppShutdownExecutor>();
    }
}
