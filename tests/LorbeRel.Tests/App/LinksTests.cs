/*
 * Checks the app's two routes to opening web addresses, browser messages and toast-click
 * arguments, with the system's launcher replaced by a recorder. Only the addresses that reach the
 * recorder count as opened.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BrareVan.Infrastructure.Settings.Configuration;
using LorbeRel.Application.Services.Vpn;
using LorbeRel.Core.Contracts.Interfaces.Startup;
using LorbeRel.Core.Interfaces.Shell;
using LorbeRel.Core.Messages.Shell;
using LorbeRel.Core.Models.VpnProxy;
using LorbeRel.Launch.Handlers;
using LorbeRel.NewViews.Shell;
using Xunit;

namespace LorbeRel.Tests.App;

public class LinksTests
{
    /// <summary>The system's shell that opens web addresses.</summary>
    private sealed class Outside : IProcessLauncher
    {
        public List<string> Opened { get; } = new();
        /// <summary>
        /// Writes are locked, and the toast test waits for the count with SpinUntil instead of
        /// asserting at once.
        /// </summary>
        public void LaunchWebAddress(string url) { lock (Opened) Opened.Add(url); }
    }

    /// <summary>The app's container with the system's shell faked.</summary>
    private static (IContainer, Outside) Build()
    {
        var outside = new Outside();
        return (AppContainer.Build(b => b.RegisterInstance(outside).As<IProcessLauncher>()), outside);
    }

    /// <summary>
    /// Spins for up to five seconds and fails the test if the condition never becomes true.
    /// </summary>
    private static void WaitFor(Func<bool> condition) => Assert.True(SpinWait.SpinUntil(condition, TimeSpan.FromSeconds(5)));

    [Fact]
    public async Task ABrowserMessageOpensOnlyAddressesOfTheAllowedDomains()
    {
        var (container, outside) = Build();
        var events = container.Resolve<LorbeRel.Core.Interfaces.IEventFacade>();

        // Only the localhost address is expected to open; the other message is dropped without a
        // launch.
        await events.PublishAsync(new ShowBrowserMessage("https://evil.example/offer"));
        await events.PublishAsync(new ShowBrowserMessage("http://localhost:47700/offer"));

        Assert.Equal(new[] { "http://localhost:47700/offer" }, outside.Opened);
    }

    [Fact]
    public async Task AToastClickWithAnOpenUrlActionOpensItsAddress()
    {
        var (container, outside) = Build();
        var arguments = container.Resolve<LorbeRel.Core.Interfaces.Startup.IStartupArgumentsAccessor>();
        // Mimics the arguments of a toast click: the executable, then the notification argument
        // carrying an OpenUrl action.
        arguments.Initialize(new[] { "LorbeRel.exe", "lorberel-notification:OpenUrl=http://localhost:47700/deal" });

        // Picks the one NotificationInteractionHandler among the invoke-with-args steps and runs
        // it directly; the address may open after this returns, so the test waits for it.
        await container.Resolve<IEnumerable<IOnInvokeWithArgs>>().OfType<NotificationInteractionHandler>().Single().OnInvoke(arguments);

        WaitFor(() => outside.Opened.Count == 1);
        Assert.Equal("http://localhost:47700/deal", outside.Opened[0]);
    }
}
