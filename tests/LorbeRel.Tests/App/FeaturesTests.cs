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
        var page = new ThreatProtectionViewModel(service, null!);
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
        var monitor = new DarkWebMonitorService(path + ".monitor");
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
        File.Delete(path + ".monitor");
        Assert.Same(score, mainScreen.ActiveItem);
    }
}
