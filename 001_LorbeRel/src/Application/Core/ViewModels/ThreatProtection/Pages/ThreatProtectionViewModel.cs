using System.Windows.Controls;
using Caliburn.Micro;
using LorbeRel.ServiceProxy.ThreatProtection;
using LorbeRel.Application.Core.ViewModels.Shell;

namespace LorbeRel.Application.Core.ViewModels.ThreatProtection.Pages;

/// <summary>
/// The threat protection page: whether the service's threat protection runs, read each time the page opens, the
/// toggle that starts or stops it, and its onboarding page as the active content. The lite toggle's slot
/// (ThreatProtectionLiteToggle) stays empty: nothing in the app stands for it.
/// </summary>
public class ThreatProtectionViewModel : Screen, IMainScreenTab
{
    private readonly IThreatProtectionProxy _threatProtection;
    private bool _isEnabled;

    public ThreatProtectionViewModel(IThreatProtectionProxy threatProtection, ThreatProtectionOnboardingViewModel onboarding)
    {
        _threatProtection = threatProtection;
        ActiveContentScreen = onboarding;
    }

    public ThreatProtectionOnboardingViewModel ActiveContentScreen { get; }

    public bool Available => true;

    public Dock Docking => Dock.Top;

    public bool IsEnabled
    {
        get => _isEnabled;
        private set => Set(ref _isEnabled, value);
    }

    public async Task ThreatProtectionToggle()
    {
        if (IsEnabled)
        {
            await _threatProtection.StopThreatProtectionService();
        }
        else
        {
            await _threatProtection.StartThreatProtectionService();
        }

        IsEnabled = await _threatProtection.IsRunning();
    }

    protected override async Task OnActivateAsync(CancellationToken cancellationToken)
    {
        IsEnabled = await _threatProtection.IsRunning();
        await base.OnActivateAsync(cancellationToken);
    }
}
