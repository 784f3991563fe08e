/*
 * Exercises feature view models in the app's real container, with threat protection replaced by a
 * fake whose only state is a Running flag. The tests check that the threat protection toggle
 * starts and stops that fake, and that the security score dashboard reflects protections switched
 * on elsewhere in the app.
 */
using System.Threading.Tasks;
using Autofac;
using Caliburn.Micro;
using LorbeRel.Application.Core.ViewModels.ThreatProtection.Pages;
using LorbeRel.Application.ViewModels.SecurityScore;
using LorbeRel.Application.ViewModels.Shell;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Interfaces.Settings;
using LorbeRel.Core.Messages.SecurityScore;
using LorbeRel.ServiceProxy.ThreatProtection;
using Xunit;
using DarkWebMonitor = LorbeRel.Application.ViewModels.DarkWebMonitor;

namespace LorbeRel.Tests.App;

public class FeaturesTests
{
    /// <summary>
    /// Start and stop only set Running, and IsRunning reports it back.
    /// </summary>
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
        using var container = AppContainer.Build(b => b.RegisterInstance(service).As<IThreatProtectionProxy>());
        var page = container.Resolve<ThreatProtectionViewModel>();
        // After activation the page is expected to match the fake, which starts with Running set.
        await ((IActivate)page).ActivateAsync();
        Assert.True(page.IsEnabled);

        // Each toggle flips both the fake service and the page; the second toggle turns the
        // service back on.
        await page.ThreatProtectionToggle();
        Assert.False(service.Running);
        Assert.False(page.IsEnabled);

        await page.ThreatProtectionToggle();
        Assert.True(service.Running);
    }

    [Fact]
    public async Task TheSecurityScoreCountsTheProtectionsTurnedOnInTheirPages()
    {
        using var container = AppContainer.Build(b => b.RegisterInstance(new ThreatProtection()).As<IThreatProtectionProxy>());
        // Auto-connect is switched on in app settings before the dashboard is built; together with
        // the dark web monitor on and threat protection off, the score is expected to be 66.
        container.Resolve<IAppSettingsManager>().Save(s => s.AutoConnect = true);
        var tabs = container.Resolve<MainScreenTabViewModel>();
        await ((IActivate)tabs).ActivateAsync();

        container.Resolve<DarkWebMonitor.MainViewModel>().IsEnabled = true;
        // This message is what moves the tabs' active item to the security score dashboard.
        await container.Resolve<IEventFacade>().PublishAsync(new DisplaySecurityScoreTabMessage());

        var score = Assert.IsType<SecurityScoreDashboardViewModel>(tabs.ActiveItem);
        Assert.True(score.IsDarkWebMonitorOn);
        Assert.False(score.IsThreatProtectionOn);
        Assert.Equal(66, score.Score);
    }
}
