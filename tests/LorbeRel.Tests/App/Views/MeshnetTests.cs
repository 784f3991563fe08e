using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Autofac;
using Autofac.Extensions.DependencyInjection;
using Autofac.Features.Variance;
using BrareVan.LorbeRel.Meshnet.App.Extensions;
using BrareVan.LorbeRel.Meshnet.Contracts.Invitations;
using Caliburn.Micro;
using LorbeRel.Application;
using LorbeRel.Application.ViewModels.FileSharing;
using LorbeRel.Application.ViewModels.Meshnet;
using LorbeRel.Application.ViewModels.Meshnet.InviteModals.AcceptInviteModal;
using LorbeRel.Application.ViewModels.Meshnet.InviteModals.InviteDeviceModal;
using LorbeRel.Configuration.Modules;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Interfaces.Meshnet;
using LorbeRel.Core.Messages.Meshnet;
using LorbeRel.Core.Models.Servers;
using LorbeRel.Infrastructure.Settings;
using MediatR;
using MediatR.Courier;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace LorbeRel.Tests.App.Views;

public class MeshnetTests
{
    private sealed class Devices : IExitNodesServers
    {
        public Task<IEnumerable<ServerDescription>> Servers() =>
            Task.FromResult<IEnumerable<ServerDescription>>(new[] { new ServerDescription { ServerConnectRelatedInfo = { Name = "laptop" } } });
    }

    /// <summary>
    /// The app's event bus with its notification and onboarding registrations, and the meshnet ones as AddFeaturePages
    /// makes them (it can't run here: it names WPF views); the service's devices, the window manager and the settings
    /// file are this test's.
    /// </summary>
    internal static (IContainer, Windows) Build()
    {
        var services = new ServiceCollection();
        services.AddMediatR(c => c.RegisterServicesFromAssemblyContaining<MeshnetTests>());
        services.AddMeshnetApp().AddOnboarding()
            .AddSingleton<MeshnetMainWindowContainerViewModel>()
            .AddTransient<MeshnetInviteModalContainerViewModel>()
            .AddTransient<MeshnetAcceptInviteModalContainerViewModel>();
        var builder = new ContainerBuilder();
        builder.RegisterSource(new ContravariantRegistrationSource());
        builder.Populate(services);
        builder.RegisterModule<NotificationsModule>();
        builder.RegisterType<MediatRCourier>().As<ICourier>().As<INotificationHandler<INotification>>().SingleInstance();
        builder.RegisterType<EventFacade>().AsImplementedInterfaces().SingleInstance();
        builder.RegisterType<MeshnetWindowsHandler>().AsImplementedInterfaces();
        builder.RegisterType<FileSharingHistoryViewModel>().AsSelf().AsImplementedInterfaces().SingleInstance();
        var windows = new Windows();
        builder.RegisterInstance(windows).AsImplementedInterfaces();
        builder.RegisterInstance(new Devices()).AsImplementedInterfaces();
        builder.RegisterInstance(new AppSettingsManager(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json"))).AsImplementedInterfaces();
        return (builder.Build(), windows);
    }

    [Fact]
    public async Task TheWindowListsDevicesTurnsMeshnetOnAndAnInvitationIsAcceptedOnlyWithItsOwnToken()
    {
        var (container, windows) = Build();
        var events = container.Resolve<IEventFacade>();

        await events.PublishAsync(new ShowMeshnetMainWindow());
        var meshnet = Assert.IsType<MeshnetMainWindowContainerViewModel>(windows.Shown[0]);
        await ((IActivate)meshnet).ActivateAsync();
        await meshnet.ToggleMeshnet();
        await meshnet.InviteDevice();
        var invite = Assert.IsType<MeshnetInviteModalContainerViewModel>(windows.Shown[1]);
        invite.Email = "friend@example.com";
        await invite.Send();
        var token = container.Resolve<IMeshnetInvitations>().Sent["friend@example.com"];
        await events.PublishAsync(new ShowMeshnetAcceptInviteModal("friend@example.com", "wrong"));
        await events.PublishAsync(new ShowMeshnetAcceptInviteModal("friend@example.com", token));
        var refused = Assert.IsType<MeshnetAcceptInviteModalContainerViewModel>(windows.Shown[2]);
        await refused.Accept();
        await ((MeshnetAcceptInviteModalContainerViewModel)windows.Shown[3]).Accept();

        Assert.Equal("laptop", Assert.Single(meshnet.Devices).Name);
        Assert.True(meshnet.IsEnabled);
        Assert.IsType<FileSharingHistoryViewModel>(meshnet.ActiveItem);
        Assert.True(refused.IsRefused);
        Assert.Equal(new[] { "friend@example.com" }, container.Resolve<IMeshnetInvitations>().Accepted);
    }
}
