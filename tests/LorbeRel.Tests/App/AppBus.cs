using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Autofac.Extensions.DependencyInjection;
using BrareVan.Communication.InProcess;
using LorbeRel.Configuration.Modules;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Interfaces.Messaging;
using MediatR.Courier;
using Microsoft.Extensions.DependencyInjection;
using IEventFacade = LorbeRel.Core.Interfaces.IEventFacade;

namespace LorbeRel.Tests.App;

/// <summary>
/// The app's event bus as AppContainerBuilder joins it (AddEventBus: MediatR with the courier) and the event facade
/// AppCoreServicesModule registers over it, with what the test adds; it keeps the events the test records.
/// </summary>
internal sealed class AppBus : List<object>
{
    public AppBus(Action<ContainerBuilder>? register = null)
    {
        var services = new ServiceCollection();
        services.AddEventBus(_ => { });
        services.AddLogging();
        var builder = new ContainerBuilder();
        builder.Populate(services);
        builder.RegisterModule<AppCoreServicesModule>();
        register?.Invoke(builder);
        Container = builder.Build();
    }

    public IContainer Container { get; }

    public IEventFacade Events => Container.Resolve<IEventFacade>();

    public ICourier Courier => Container.Resolve<ICourier>();

    /// <summary>Publishes through the shell's facade, which takes the app's events and the shell libraries' messages.</summary>
    public Task Publish<T>(T message) => Container.Resolve<BrareVan.Communication.InProcess.IEventFacade>().PublishAsync(message);

    /// <summary>Keeps each T published from now on.</summary>
    public AppBus Record<T>() where T : class, IBaseEvent
    {
        Events.Subscribe<T>(Keep);
        return this;
    }

    private Task Keep<T>(T published, CancellationToken _)
    {
        lock (this)
        {
            Add(published!);
        }

        return Task.CompletedTask;
    }
}
