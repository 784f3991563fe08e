using System;
using System.IO;
using System.Threading.Tasks;
using BrareVan.LorbeRel.DarkWebMonitor.Contracts;
using BrareVan.DalroFen.Entities.Sessions;
using BrareVan.LorbeRel.Meshnet.Contracts.Invitations;
using Caliburn.Micro;
using LorbeRel.Application.ViewModels.FileSharing;
using LorbeRel.Application.ViewModels.Meshnet;
using LorbeRel.Application.ViewModels.Meshnet.InviteModals.AcceptInviteModal;
using LorbeRel.Application.ViewModels.Meshnet.InviteModals.InviteDeviceModal;
using LorbeRel.Core.Interfaces.Meshnet;
using LorbeRel.Core.Messages.FileSharing;
using LorbeRel.Core.Messages.Meshnet;
using LorbeRel.Core.Models.Meshnet;
using LorbeRel.Core.Models.Servers;
using System.Collections.Generic;
using System.Linq;
using LorbeRel.Application.Core.ViewModels.ThreatProtection.Pages;
using LorbeRel.Application.ViewModels.SecurityScore;
using LorbeRel.Infrastructure.Settings;
using LorbeRel.ServiceProxy.ThreatProtection;
using Xunit;
using DarkWebMonitor = LorbeRel.Application.ViewModels.DarkWebMonitor;

namespace LorbeRel.Tests.App;

public class FeaturesTests
{
    private sealed class ThreatProtection : IThreatProtectionProxy
    {
        public bool Running { get; set; }
        public Task StartThreatProtectionService() { Running = true; return Task.CompletedTask; }
        public Task StopThreatProtectionService() { Running = false; return Task.CompletedTask; }
        public Task<bool> IsRunning() => Task.FromResult(Running);
    }

    [Fact]
    public async Task TheThreatProtectionToggleStartsAndStopsTheServicesThreatProtection()
    {
        var service = new ThreatProtection { Running = true };
        var page = new ThreatProtectionViewModel(service);
        await ((IActivate)page).ActivateAsync();
        Assert.True(page.IsEnabled);

        await page.ThreatProtectionToggle();
        Assert.False(service.Running);
        Assert.False(page.IsEnabled);

        await page.ThreatProtectionToggle();
        Assert.True(service.Running);
    }

    [Fact]
    public async Task TheSecurityScoreCountsTheProtectionsTurnedOnInTheirPages()
    {
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        var settings = new AppSettingsManager(path);
        settings.Save(s => s.AutoConnect = true);
        var monitor = new DarkWebMonitorService();
        var score = new SecurityScoreDashboardViewModel(settings, new ThreatProtection(), monitor);

        var mainScreen = new Conductor<object>.Collection.OneActive();
        mainScreen.Items.AddRange(new object[] { new Screen(), score });

        new DarkWebMonitor.MainViewModel(monitor).IsEnabled = true;
        await score.Handle(new LorbeRel.Core.Messages.SecurityScore.DisplaySecurityScoreTabMessage(), default);
        await ((IActivate)score).ActivateAsync();
        File.Delete(path);

        Assert.True(score.IsDarkWebMonitorOn);
        Assert.False(score.IsThreatProtectionOn);
        Assert.Equal(66, score.Score);
        Assert.Same(score, mainScreen.ActiveItem);
    }

    private sealed class Devices : IExitNodesServers
    {
        public Task<IEnumerable<ServerDescription>> Servers() =>
            Task.FromResult<IEnumerable<ServerDescription>>(new[] { new ServerDescription { ServerConnectRelatedInfo = { Name = "laptop" } } });
    }

    [Fact]
    public async Task MeshnetListsDevicesTurnsOnAndAcceptsAnInvitationAFileTransferIsCancelled()
    {
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        var settings = new AppSettingsManager(path);
        var bus = new AppBus().Record<MeshnetStateEvent>();
        var windows = new Windows();
        var invitations = new MeshnetInvitations();
        var meshnet = new MeshnetMainWindowContainerViewModel(new Devices(), settings, bus.Events, windows, () => new MeshnetInviteModalContainerViewModel(invitations));
        var history = new FileSharingHistoryViewModel();
        var handler = new MeshnetWindowsHandler(windows, meshnet, history, () => new MeshnetAcceptInviteModalContainerViewModel(invitations));

        await handler.Handle(new ShowMeshnetMainWindow(), default);
        await ((IActivate)meshnet).ActivateAsync();
        await handler.Handle(new EnableMeshnet(), default);
        await handler.Handle(new ShowMeshnetAcceptInviteModal("friend@example.com", "t"), default);
        await ((MeshnetAcceptInviteModalContainerViewModel)windows.Shown[1]).Accept();
        var transfer = Guid.NewGuid();
        await history.Handle(new DalroFenAcceptFileTransfer(transfer, "a.txt"), default);
        await history.Handle(new DalroFenCancelTransfer(transfer), default);

        Assert.Same(meshnet, windows.Shown[0]);
        Assert.Equal("laptop", Assert.Single(meshnet.Devices).Name);
        Assert.True(meshnet.IsEnabled);
        File.Delete(path);
        Assert.Equal(MeshnetState.On, Assert.IsType<MeshnetStateEvent>(Assert.Single(bus)).State);
        Assert.Equal(new[] { "friend@example.com" }, invitations.Accepted);
        Assert.Equal(SessionNodeStatus.Canceled, Assert.Single(history.Transfers).TransferStatus);
    }
}
