using System;
using System.IO;
using System.Threading.Tasks;
using BrareVan.LorbeRel.DarkWebMonitor.Contracts;
using Caliburn.Micro;
using LorbeRel.Application.Core.ViewModels.ThreatProtection.Pages;
using LorbeRel.Application.ViewModels.BreachScanner;
using LorbeRel.Application.ViewModels.SecurityScore;
using LorbeRel.Infrastructure.Settings;
using LorbeRel.ServiceProxy.ThreatProtection;
using Xunit;
using DarkWebMonitor = LorbeRel.Application.ViewModels.DarkWebMonitor;

namespace LorbeRel.Tests.App;

public class SecurityTests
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

        new DarkWebMonitor.MainViewModel(monitor).IsEnabled = true;
        await ((IActivate)score).ActivateAsync();
        File.Delete(path);

        Assert.True(new BreachScannerViewModel(monitor).IsEnabled);
        Assert.True(score.IsDarkWebMonitorOn);
        Assert.False(score.IsThreatProtectionOn);
        Assert.Equal(66, score.Score);
    }
}
