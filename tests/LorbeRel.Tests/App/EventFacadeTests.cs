using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Autofac.Extensions.DependencyInjection;
using Autofac.Features.Variance;
using LorbeRel.Application;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Interfaces.Messaging;
using LorbeRel.Core.Interfaces.Meshnet;
using LorbeRel.Core.Messages.DeepLink;
using LorbeRel.Core.Messages.Meshnet;
using LorbeRel.Launch.DeepLink;
using LorbeRel.Launch.DeepLink.Handlers;
using MediatR;
using MediatR.Courier;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace LorbeRel.Tests.App;

public class EventFacadeTests
{
    public record Connected(bool Ok) : IEvent;

    public record ShowInvite(string Email) : IEvent;

    [Fact]
    public async Task PublishAfterReleasesTheContinuationOnceOnAMatchingEvent()
    {
        var services = new ServiceCollection();
        services.AddMediatR(c => c.RegisterServicesFromAssemblyContaining<EventFacadeTests>());
        var builder = new ContainerBuilder();
        builder.RegisterSource(new ContravariantRegistrationSource());
        builder.Populate(services);
        builder.RegisterType<MediatRCourier>().As<ICourier>().As<INotificationHandler<INotification>>().SingleInstance();
        builder.RegisterType<EventFacade>().As<IEventFacade>().SingleInstance();
        using var container = builder.Build();
        var facade = container.Resolve<IEventFacade>();
        var received = new List<string>();
        Func<ShowInvite, CancellationToken, Task> handler = (e, _) => { lock (received) received.Add(e.Email); return Task.CompletedTask; };
        facade.Subscribe(handler);
        GC.Collect();

        await facade.PublishAfter<Connected, ShowInvite>(c => c.Ok, new ShowInvite("a@b.c"));
        await facade.PublishAsync(new Connected(false));
        Assert.Empty(received);
        await facade.PublishAsync(new Connected(true));
        await facade.PublishAsync(new Connected(true));

        Assert.Equal(new[] { "a@b.c" }, received);
        GC.KeepAlive(handler);
    }

    private sealed class MeshnetAvailable : IMeshnetAvailabilityChecker
    {
        public bool ShouldMeshnetBeShown() => true;
        public Task<bool> IsAvailable() => Task.FromResult(true);
    }

    [Fact]
    public async Task MeshnetOnDeepLinkEnablesMeshnetAfterItsWindowShowsThroughTheShellsFacade()
    {
        var services = new ServiceCollection();
        services.AddMediatR(c => c.RegisterServicesFromAssemblyContaining<EventFacadeTests>());
        var builder = new ContainerBuilder();
        builder.RegisterSource(new ContravariantRegistrationSource());
        builder.Populate(services);
        builder.RegisterType<MediatRCourier>().As<ICourier>().As<INotificationHandler<INotification>>().SingleInstance();
        builder.RegisterType<EventFacade>().AsImplementedInterfaces().SingleInstance();
        using var container = builder.Build();
        var published = new List<Type>();
        Func<IBaseEvent, CancellationToken, Task> handler = (e, _) => { lock (published) published.Add(e.GetType()); return Task.CompletedTask; };
        container.Resolve<IEventFacade>().Subscribe<ShowMeshnetMainWindow>(handler);
        container.Resolve<IEventFacade>().Subscribe<EnableMeshnet>(handler);

        await new MeshnetDeepLinkActionHandler(container.Resolve<BrareVan.Communication.InProcess.IEventFacade>(), new MeshnetAvailable())
            .Handle(new DeepLinkAction(new DeepLinkCalled(new Uri("lorberel://meshnet-on"))));

        Assert.Equal(new[] { typeof(ShowMeshnetMainWindow), typeof(EnableMeshnet) }, published);
        GC.KeepAlive(handler);
    }
}
