/*
 * Builds the app's real container and checks, for each startup hook interface, exactly which
 * concrete types it resolves, then resolves three standalone services so that any missing
 * dependency fails the test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using LorbeRel.Application;
using LorbeRel.Application.Notifications;
using LorbeRel.Application.Services.Vpn;
using LorbeRel.Application.ViewModels.LeapOnboarding;
using LorbeRel.Configuration.Zones;
using LorbeRel.Core.Contracts.Interfaces.Startup;
using LorbeRel.Launch;
using LorbeRel.Launch.DeepLink;
using LorbeRel.Launch.Handlers;
using LorbeRel.NewViews.ToastNotifications;
using LorbeRel.Views.InAppNotifications.PreviewNotifications;
using Xunit;

namespace LorbeRel.Tests.App;

public class AppStartTests
{
    /// <summary>
    /// Resolves every registration of T, maps each to its runtime type and sorts by simple name, so
    /// each expected list below is written in alphabetical order regardless of registration order.
    /// </summary>
    private static IEnumerable<Type> Steps<T>(IContainer container) => container.Resolve<IEnumerable<T>>().Select(step => step!.GetType()).OrderBy(type => type.Name);

    [Fact]
    public void EachStartStepTheAppRegistersResolvesFromItsContainer()
    {
        using var container = AppContainer.Build();

        Assert.Equal([typeof(NotificationManager)], Steps<IAfterInit>(container));
        Assert.Equal([typeof(DesktopNotificationHelper), typeof(ToastNotifierAdapter)], Steps<IBeforeStartup>(container));
        Assert.Equal([typeof(PreviewNotificationsHandlerProxy), typeof(SecuritySuiteZoneRegistrator), typeof(VpnConnectionStateService)], Steps<IAfterStartup>(container));
        Assert.Equal([typeof(DeeplinkStartupHandler), typeof(FirstRunHandler), typeof(MainWindowRequestHandler), typeof(NotificationInteractionHandler),
            typeof(OnboardingStarter), typeof(StartupConnectionHandler)], Steps<IOnInvokeWithArgs>(container));
        // By default no shutdown step is registered; the shutdown test in LoggingAndShutdownTests
        // adds its own.
        Assert.Empty(Steps<IBeforeShutdown>(container));
        // These three resolutions assert nothing themselves; the test fails only if Autofac throws
        // while constructing one of them or its dependencies.
        container.Resolve<BridaLia>();
        container.Resolve<DeepLinkHandler>();
        container.Resolve<AppShutdownExecutor>();
    }
}
