using System.Collections.Generic;
using System.Threading.Tasks;
using Autofac;
using Autofac.Extensions.DependencyInjection;
using Autofac.Features.Variance;
using LorbeRel.Application;
using LorbeRel.Application.Core.ViewModels.Status;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Messages.Notifications;
using LorbeRel.Core.Models.Analytics;
using MediatR;
using MediatR.Courier;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace LorbeRel.Tests.App.Views;

public class StatusTests
{
    [Fact]
    public async Task CancelOnTheConnectingCardAsksTheConnectionFlowToDisconnect()
    {
        var services = new ServiceCollection();
        services.AddMediatR(c => c.RegisterServicesFromAssemblyContaining<StatusTests>());
        var builder = new ContainerBuilder();
        builder.RegisterSource(new ContravariantRegistrationSource());
        builder.Populate(services);
        builder.RegisterType<MediatRCourier>().As<ICourier>().As<INotificationHandler<INotification>>().SingleInstance();
        builder.RegisterType<EventFacade>().As<IEventFacade>().SingleInstance();
        using var container = builder.Build();
        var facade = container.Resolve<IEventFacade>();
        var origins = new List<DisconnectOrigin>();
        facade.Subscribe<LegacyDisconnectRequested>((e, _) => { lock (origins) origins.Add(e.AnalyticsData.Origin); return Task.CompletedTask; });

        new ConnectingStatusViewModel(facade).Cancel();

        for (var i = 0; i < 50 && origins.Count == 0; i++)
        {
            await Task.Delay(20);
        }

        Assert.Equal(new[] { DisconnectOrigin.AppOnConnecting }, origins);
    }
}
