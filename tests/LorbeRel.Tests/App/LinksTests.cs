using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Autofac.Extensions.DependencyInjection;
using Autofac.Features.Variance;
using BrareVan.Infrastructure.Settings.Configuration;
using LorbeRel.Application;
using LorbeRel.Application.ViewModels.Servers.ServerList.Search;
using LorbeRel.Configuration.Ioc;
using LorbeRel.Configuration.Modules;
using LorbeRel.Core.Contracts.Interfaces.Startup;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Interfaces.Shell;
using LorbeRel.Core.Messages.Shell;
using LorbeRel.Launch;
using LorbeRel.Launch.StartupArguments;
using MediatR;
using MediatR.Courier;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace LorbeRel.Tests.App;

public class LinksTests
{
    /// <summary>The system's shell that opens web addresses, and the UI thread (neither exists here).</summary>
    private sealed class Outside : IProcessLauncher, IDispatcher
    {
        public List<string> Opened { get; } = new();
        public void LaunchWebAddress(string url) { lock (Opened) Opened.Add(url); }
        public void Invoke(Action callback, int priority = 9) { }
        public Task<bool?> InvokeWithResponseAsync(Func<bool?> callback, int priority = 9) => Task.FromResult<bool?>(null);
        public Task<bool?> InvokeWithResponseAsync(Func<Task<bool?>> callback, int priority = 9) => Task.FromResult<bool?>(null);
        public bool? InvokeWithResponse(Func<bool?> callback, int priority = 9) => null;
        public Task InvokeAsync(Func<Task> callback, int priority) => Task.CompletedTask;
        public Task InvokeAsync(Func<Task> callback) => Task.CompletedTask;
    }

    private static (IContainer, Outside, UserSettingsStore) Build()
    {
        var store = new UserSettingsStore((SettingsKey)"RecentServers", Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db"));
        var services = new ServiceCollection();
        services.AddMediatR(c => c.RegisterServicesFromAssemblyContaining<LinksTests>());
        services.AddLogging();
        services.AddSingleton<IConfiguration>(new ConfigurationBuilder().Build());
        services.AddSingleton(store).AddConfigForRecentServersConfig().AddBrowser();
        var builder = new ContainerBuilder();
        builder.RegisterSource(new ContravariantRegistrationSource());
        builder.Populate(services);
        builder.RegisterModule<InfrastructureModule>();
        builder.RegisterModule<VpnConnectionModule>();
        builder.RegisterType<MediatRCourier>().As<ICourier>().As<INotificationHandler<INotification>>().SingleInstance();
        builder.RegisterType<EventFacade>().AsImplementedInterfaces().SingleInstance();
        builder.RegisterType<StartupArgsParser>().AsImplementedInterfaces();
        builder.RegisterType<StartupArgumentsManager>().AsImplementedInterfaces().SingleInstance();
        var outside = new Outside();
        builder.RegisterInstance(outside).AsImplementedInterfaces();
        return (builder.Build(), outside, store);
    }

    private static void WaitFor(Func<bool> condition) => Assert.True(SpinWait.SpinUntil(condition, TimeSpan.FromSeconds(5)));

    [Fact]
    public async Task ABrowserMessageOpensOnlyAddressesOfTheAllowedDomains()
    {
        var (container, outside, _) = Build();
        var events = container.Resolve<LorbeRel.Core.Interfaces.IEventFacade>();

        await events.PublishAsync(new ShowBrowserMessage("https://evil.example/offer"));
        await events.PublishAsync(new ShowBrowserMessage("http://localhost:47700/offer"));

        Assert.Equal(new[] { "http://localhost:47700/offer" }, outside.Opened);
    }

    [Fact]
    public async Task AToastClickWithAnOpenUrlActionOpensItsAddress()
    {
        var (container, outside, _) = Build();
        var arguments = container.Resolve<LorbeRel.Core.Interfaces.Startup.IStartupArgumentsAccessor>();
        arguments.Initialize(new[] { "LorbeRel.exe", "lorberel-notification:OpenUrl=http://localhost:47700/deal" });

        foreach (var handler in container.Resolve<IEnumerable<IOnInvokeWithArgs>>())
        {
            await handler.OnInvoke(arguments);
        }

        WaitFor(() => outside.Opened.Count == 1);
        Assert.Equal("http://localhost:47700/deal", outside.Opened[0]);
    }
}
