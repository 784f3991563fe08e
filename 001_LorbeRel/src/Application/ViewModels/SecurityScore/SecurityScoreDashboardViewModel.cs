using System.Windows.Controls;
using BrareVan.Communication.InProcess;
using BrareVan.LorbeRel.DarkWebMonitor.Contracts;
using Caliburn.Micro;
using LorbeRel.Core.Interfaces.Settings;
using LorbeRel.Core.Messages.SecurityScore;
using LorbeRel.ServiceProxy.ThreatProtection;
using LorbeRel.Application.Core.ViewModels.Shell;

namespace LorbeRel.Application.ViewModels.SecurityScore;

/// <summary>
/// The security score page: which protections are on (auto-connect, threat protection, dark web monitor), read each
/// time it opens, and the score, the share of them that is on in percent. A request to show the security score shows
/// this tab.
/// </summary>
public class SecurityScoreDashboardViewModel : Screen, IMainScreenTab, IUiEventHandler<DisplaySecurityScoreTabMessage>
{
    private readonly IAppSettingsManager _appSettingsManager;
    private readonly IThreatProtectionProxy _threatProtection;
    private readonly IDarkWebMonitor _darkWebMonitor;

    public SecurityScoreDashboardViewModel(IAppSettingsManager appSettingsManager, IThreatProtectionProxy threatProtection, IDarkWebMonitor darkWebMonitor)
    {
        _appSettingsManager = appSettingsManager;
        _threatProtection = threatProtection;
        _darkWebMonitor = darkWebMonitor;
    }

    public bool Available => true;

    public Dock Docking => Dock.Top;

    public bool IsAutoConnectOn { get; private set; }

    public bool IsThreatProtectionOn { get; private set; }

    public bool IsDarkWebMonitorOn { get; private set; }

    public int Score { get; private set; }

    public Task Handle(DisplaySecurityScoreTabMessage notification, CancellationToken cancellationToken) =>
        Parent is IConductor mainScreen ? mainScreen.ActivateItemAsync(this, cancellationToken) : Task.CompletedTask;

    protected override async Task OnActivateAsync(CancellationToken cancellationToken)
    {
        IsAutoConnectOn = _appSettingsManager.Get().AutoConnect;
        IsThreatProtectionOn = await _threatProtection.IsRunning();
        IsDarkWebMonitorOn = _darkWebMonitor.IsEnabled;
        Score = new[] { IsAutoConnectOn, IsThreatProtectionOn, IsDarkWebMonitorOn }.Count(on => on) * 100 / 3;
        Refresh();
        await base.OnActivateAsync(cancellationToken);
    }
}
