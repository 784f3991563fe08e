/*
 * Exercises the meshnet windows through events and view model calls. A published event opens the
 * main window, which lists devices, turns meshnet on and opens an invite modal. Accept-invite
 * events then open modals that accept only with the token recorded for the sent invitation. Build
 * is shared with the other view tests: it registers a recording window manager and a fixed device
 * list, and passes MeshnetWindowsHandler's type to AppContainer.Build.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Autofac;
using BrareVan.LorbeRel.Meshnet.Contracts.Invitations;
using Caliburn.Micro;
using LorbeRel.Application.ViewModels.FileSharing;
using LorbeRel.Application.ViewModels.Meshnet;
using LorbeRel.Application.ViewModels.Meshnet.InviteModals.AcceptInviteModal;
using LorbeRel.Application.ViewModels.Meshnet.InviteModals.InviteDeviceModal;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Interfaces.Meshnet;
using LorbeRel.Core.Messages.Meshnet;
using LorbeRel.Core.Models.Servers;
using Xunit;

namespace LorbeRel.Tests.App.Views;

public class MeshnetTests
{
    private sealed class Devices : IExitNodesServers
    {
        /// <summary>
        /// Answers every query with one server named laptop; the test later expects it as the main
        /// window's single device.
        /// </summary>
        public Task<IEnumerable<ServerDescription>> Servers() =>
            Task.FromResult<IEnumerable<ServerDescription>>(new[] { new ServerDescription { ServerConnectRelatedInfo = { Name = "laptop" } } });
    }

    /// <summary>The app's container with the service's meshnet devices and the windows faked.</summary>
    internal static (IContainer, Windows) Build()
    {
        var windows = new Windows();
        return (AppContainer.Build(b =>
        {
            // AsImplementedInterfaces lets the instance stand for each interface it implements.
            // The tests then read opened windows from its Shown list, in the order they opened.
            b.RegisterInstance(windows).AsImplementedInterfaces();
            b.RegisterInstance(new Devices()).AsImplementedInterfaces();
        }, typeof(MeshnetWindowsHandler)), windows);
    }

    [Fact]
    public async Task TheWindowListsDevicesTurnsMeshnetOnAndAnInvitationIsAcceptedOnlyWithItsOwnToken()
    {
        var (container, windows) = Build();
        var events = container.Resolve<IEventFacade>();

        await events.PublishAsync(new ShowMeshnetMainWindow());
        // Shown indices follow opening order: 0 is the main window, 1 the invite modal, 2 the
        // modal for the wrong token and 3 the modal for the real one.
        var meshnet = Assert.IsType<MeshnetMainWindowContainerViewModel>(windows.Shown[0]);
        await ((IActivate)meshnet).ActivateAsync();
        await meshnet.ToggleMeshnet();
        await meshnet.InviteDevice();
        var invite = Assert.IsType<MeshnetInviteModalContainerViewModel>(windows.Shown[1]);
        invite.Email = "friend@example.com";
        await invite.Send();
        // The token is read back from the invitations service, keyed by the invited address, so
        // that the second accept event can carry the real one.
        var token = container.Resolve<IMeshnetInvitations>().Sent["friend@example.com"];
        await events.PublishAsync(new ShowMeshnetAcceptInviteModal("friend@example.com", "wrong"));
        await events.PublishAsync(new ShowMeshnetAcceptInviteModal("friend@example.com", token));
        var refused = Assert.IsType<MeshnetAcceptInviteModalContainerViewModel>(windows.Shown[2]);
        // Accepting with the wrong token is expected to mark this modal refused and record no
        // acceptance.
        await refused.Accept();
        await ((MeshnetAcceptInviteModalContainerViewModel)windows.Shown[3]).Accept();

        // The assertions expect: the fake's one device; meshnet on after the single toggle; the
        // history as the active item; and only the second acceptance in Accepted.
        Assert.Equal("laptop", Assert.Single(meshnet.Devices).Name);
        Assert.True(meshnet.IsEnabled);
        Assert.IsType<FileSharingHistoryViewModel>(meshnet.ActiveItem);
        Assert.True(refused.IsRefused);
        Assert.Equal(new[] { "friend@example.com" }, container.Resolve<IMeshnetInvitations>().Accepted);
    }
}
